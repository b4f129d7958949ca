/*
 * A Windows Forms control for choosing an Obergruppe. It has a selector button, a two-character
 * number box and a read-only description box. The number can be typed in or picked from the
 * FormObergruppe dialog, and both routes end in UpdateObergruppe. UpdateObergruppe stores Value,
 * redraws both boxes through SetObergruppe and raises OgUpdated. InitData must run before typing
 * or calling SetObergruppe, because both read the management object. _suspendTextChanged is shared
 * so that text written by code is not handled as user input.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.UiControls;
using AVALibrary.Properties;
using AVALibrary.Selectors;

namespace AVALibrary.GroupUi
{
    public class OgSelector : AvaSelectorControl
    {
        #region Felder

        private DataControl _dc;
        /// <summary>
        /// True while code writes to the number box. It stops TextChanged from starting another
        /// lookup, for example when the typed text is replaced by its upper-case form.
        /// </summary>
        private bool _suspendTextChanged;
        /// <summary>
        /// The current selection; null means none. It is also handed to the dialog as its starting
        /// value.
        /// </summary>
        public Obergruppe Value;
        private ILvManagement _lvm;
        /// <summary>
        /// A lookup runs only when the box holds exactly this many characters, which matches the
        /// box's MaxLength of 2.
        /// </summary>
        private const int LengthOg = 2;

        [ReadOnly(true)]
        [Browsable(false)]
        private bool _enabled;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Switches only the number box and the button; the description box is read-only anyway.
        /// </summary>
        public bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                textBoxOgNumber.Enabled = value;
                buttonOg.Enabled = value;
            }
        }

        /// <summary>
        /// When true, SetObergruppe shows the number and name even if the parent Hauptgruppe is
        /// united. The flag is also passed on to the dialog.
        /// </summary>
        public bool IgnoreOgZusammengefasst { get; set; }

        public bool AllowCreateNew { get; set; }

        #endregion

        #region Ereignisse

        /// <summary>
        /// Raised only for updates whose sender is the dialog or this control, which includes the
        /// call from InitData.
        /// </summary>
        public event EventHandler<EventArgsTyped<Obergruppe>> OgUpdated;
        public event EventHandler ProjectPositionsUpdated;
        public event EventHandler UnitedOgChanged;

        /// <summary>
        /// Wird kurz vor dem Öffnen des OG-Auswahldialogs ausgelöst.
        /// </summary>
        public event EventHandler OgSelectionDialogOpening;

        /// <summary>
        /// Wird nach dem Schließen des OG-Auswahldialogs ausgelöst.
        /// </summary>
        public event EventHandler OgSelectionDialogClosed;

        #endregion

        #region Konstruktor

        public OgSelector()
        {
            InitializeComponent();
            SetSettingSpecificStrings();
            CaptureDesignerLayoutBaseline();
            Enabled = true;
        }

        #endregion

        #region Methoden

        protected override void ApplySelectorDpiLayout()
        {
            // Scales the designer's 80/40 column widths and 24 row height to the current DPI.
            tableLayoutPanel.ColumnStyles[0].Width = DpiLayout.ScaleWidth(80);
            tableLayoutPanel.ColumnStyles[1].Width = DpiLayout.ScaleWidth(40);
            tableLayoutPanel.RowStyles[0].Height = DpiLayout.ScaleHeight(24);
        }

        public void InitControl(DataControl dc)
        {
            _dc = dc;
            SetSettingSpecificStrings();
        }

        public void InitData(ILvManagement lgm)
        {
            _lvm = lgm;
            // Uses this control as sender, so OgUpdated fires for the initial selection too.
            UpdateObergruppe(this, new EventArgsTyped<Obergruppe>(lgm.SelectedOg));
        }

        private void SetSettingSpecificStrings()
        {
            buttonOg.Text = VersionSpecific.OgShort;
        }

        #region Events controls

        private void buttonOg_Click(object sender, EventArgs e)
        {
            FormObergruppe dialog = new FormObergruppe(_dc, AllowCreateNew, _lvm, Value)
            {
                IgnoreOgZusammengefasst = IgnoreOgZusammengefasst
            };

            // Adding this control's events copies their current subscriber lists. Handlers
            // attached while the dialog is open are not forwarded.
            dialog.ProjectPositionsUpdated += ProjectPositionsUpdated;
            dialog.SelectedOgUpdate += UpdateObergruppe;
            dialog.UnitedOgChanged += UnitedOgChanged;

            try
            {
                OgSelectionDialogOpening?.Invoke(this, EventArgs.Empty);
                dialog.ShowDialog();
            }
            finally
            {
                // Runs even if the dialog throws, so listeners always see the close and the dialog
                // drops every handler.
                OgSelectionDialogClosed?.Invoke(this, EventArgs.Empty);
                dialog.SelectedOgUpdate -= UpdateObergruppe;
                dialog.UnitedOgChanged -= UnitedOgChanged;
                dialog.ProjectPositionsUpdated -= ProjectPositionsUpdated;
            }
        }

        public void UpdateObergruppe(object sender, EventArgsTyped<Obergruppe> e)
        {
            // Before InitData there is nothing to show, so nothing is stored or raised.
            if (_lvm == null)
            {
                return;
            }

            Value = e?.Value;

            SetObergruppe();

            if (OgUpdated != null && (sender is FormObergruppe || sender is OgSelector))
            {
                OgUpdated.Invoke(sender, e);
            }
        }

        public void SetObergruppe()
        {
            _suspendTextChanged = true;

            // The number can't be typed when no Obergruppen exist or when the selection's
            // Hauptgruppe is united. This ignores IgnoreOgZusammengefasst.
            textBoxOgNumber.ReadOnly = _lvm.Obergruppen.Count == 0 ||
                                       Value != null && _lvm.GetUnitedOg(Value.HauptgruppeParent);
            if (Value == null)
            {
                textBoxOgNumber.Text = "";
                textboxOgBezeichnung.Text = "";
            }
            else if (!IgnoreOgZusammengefasst && _lvm.GetUnitedOg(Value.HauptgruppeParent))
            {
                textBoxOgNumber.Text = "";
                // A united group shows no number, only the united text formatted with the short
                // Obergruppe label.
                textboxOgBezeichnung.Text = string.Format(Resources.XxUnited,VersionSpecific.OgShort);
            }
            else
            {
                textBoxOgNumber.Text = Value.Nummer;
                textboxOgBezeichnung.Text = Value.Bezeichnung;
            }

            _suspendTextChanged = false;
        }

        #endregion

        #region Events textboxes

        private void textBoxOgNumber_TextChanged(object sender, EventArgs e)
        {
            if (_suspendTextChanged)
            {
                return;
            }

            // Example: typing "a1" becomes "A1" and is looked up within the selected Hauptgruppe.
            // If found, it becomes the selection. If not found, the previous number is restored,
            // or the box is cleared when there was none. One character does nothing.
            if (textBoxOgNumber.Text.Length == LengthOg)
            {
                Obergruppe tmpOg = Value;

                _suspendTextChanged = true;
                textBoxOgNumber.Text = textBoxOgNumber.Text.ToUpper();
                Value = _lvm.Obergruppen.GetObergruppeByNumber(textBoxOgNumber.Text, _lvm.SelectedHg);

                if (Value != null)
                {
                    // SetObergruppe, called inside this, clears the suspend flag early. The reset
                    // below matters for the other two branches.
                    UpdateObergruppe(this, new EventArgsTyped<Obergruppe>(Value));
                }
                else if (tmpOg != null)
                {
                    Value = tmpOg;
                    textBoxOgNumber.Text = Value.Nummer;
                }
                else
                {
                    textBoxOgNumber.Text = "";
                }

                _suspendTextChanged = false;
            }
        }

        private void textBoxOgNumber_Leave(object sender, EventArgs e)
        {
            // Discards a half-typed single character, leaving the box showing the stored
            // selection.
            textBoxOgNumber.Text = Value != null ? Value.Nummer : "";
        }

        #endregion

        #endregion

        #region Designer

        private IContainer components;
        private SydanixTextBox textboxOgBezeichnung;
        private AvaButton buttonOg;
        private SydanixTextBox textBoxOgNumber;
        private TableLayoutPanel tableLayoutPanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            textboxOgBezeichnung = new SydanixTextBox();
            buttonOg = new AvaButton();
            textBoxOgNumber = new SydanixTextBox();
            tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // textboxOgBezeichnung
            // 
            textboxOgBezeichnung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textboxOgBezeichnung.Font = new Font("Segoe UI", 9.5f);
            textboxOgBezeichnung.Location = new Point(123, 0);
            textboxOgBezeichnung.Margin = new Padding(3, 0, 0, 0);
            textboxOgBezeichnung.Name = "textboxOgBezeichnung";
            textboxOgBezeichnung.ReadOnly = true;
            textboxOgBezeichnung.Size = new Size(298, 24);
            textboxOgBezeichnung.TabIndex = 20;
            textboxOgBezeichnung.TabStop = false;
            // 
            // buttonOg
            // 
            buttonOg.Anchor = AnchorStyles.Left;
            buttonOg.Location = new Point(0, 0);
            buttonOg.Margin = new Padding(0);
            buttonOg.Name = "buttonOg";
            buttonOg.Role = ButtonRole.Selector;
            buttonOg.TabIndex = 2;
            buttonOg.UseVisualStyleBackColor = true;
            buttonOg.Click += buttonOg_Click;
            // 
            // textBoxOgNumber
            // 
            textBoxOgNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxOgNumber.Font = new Font("Segoe UI", 9.5f);
            textBoxOgNumber.Location = new Point(83, 0);
            textBoxOgNumber.Margin = new Padding(3, 0, 0, 0);
            textBoxOgNumber.MaxLength = 2;
            textBoxOgNumber.Name = "textBoxOgNumber";
            textBoxOgNumber.Size = new Size(37, 24);
            textBoxOgNumber.TabIndex = 1;
            textBoxOgNumber.TextChanged += textBoxOgNumber_TextChanged;
            textBoxOgNumber.Leave += textBoxOgNumber_Leave;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel.Controls.Add(buttonOg, 0, 0);
            tableLayoutPanel.Controls.Add(textboxOgBezeichnung, 2, 0);
            tableLayoutPanel.Controls.Add(textBoxOgNumber, 1, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
            tableLayoutPanel.Size = new Size(421, 24);
            tableLayoutPanel.TabIndex = 21;
            // 
            // OgSelector
            // 
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Name = "OgSelector";
            Size = new Size(421, 24);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
