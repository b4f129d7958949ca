/*
 * Provides a WinForms control for choosing a Hauptgruppe, either by typing its two-character
 * number or through the modal FormHauptgruppe dialog. InitControl stores the DataControl that the
 * dialog receives, and InitData stores the management object and shows its SelectedHg. Typed
 * input, the dialog and InitData all end in UpdateHauptgruppe, which stores Value, refreshes both
 * text boxes through SetHauptgruppe and raises HgUpdated. Updates do nothing until InitData has
 * run, because both update methods return early while the management object is null.
 */
using LanbeVio;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.UiControls;
using AVALibrary.Selectors;
using System;
using System.ComponentModel;

namespace AVALibrary.GroupUi
{
    public class HgSelector : AvaSelectorControl
    {
        /// <summary>
        /// Passed to FormHauptgruppe when the button is clicked, so InitControl has to run before
        /// the dialog is opened.
        /// </summary>
        private DataControl _dc;
        /// <summary>
        /// Set while code writes the text boxes, so that the TextChanged handler ignores those
        /// writes and does not look the group up again.
        /// </summary>
        private bool _suspendTextChanged;
        private ILvManagement _lgm;
        public Hauptgruppe Value;

        /// <summary>
        /// A lookup happens only when the typed number reaches this length, which matches the
        /// designer's MaxLength of 2 on the number box.
        /// </summary>
        private const int LengthHg = 2;

        [ReadOnly(true)]
        [Browsable(false)]
        private bool _enabled;

        public event EventHandler<EventArgsTyped<Hauptgruppe>> HgUpdated;
        public event EventHandler ProjectPositionsUpdated;
        public event EventHandler HgSelectionDialogOpening;
        public event EventHandler HgSelectionDialogClosed;

        public HgSelector()
        {
            InitializeComponent();
            SetSettingSpecificStrings();
            CaptureDesignerLayoutBaseline();
            Enabled = true;
        }

        /// <summary>
        /// Scales the fixed widths of the button and number columns and the row height; the
        /// description column keeps its percentage width and takes the rest.
        /// </summary>
        protected override void ApplySelectorDpiLayout()
        {
            tableLayoutPanel.ColumnStyles[0].Width = DpiLayout.ScaleWidth(80);
            tableLayoutPanel.ColumnStyles[1].Width = DpiLayout.ScaleWidth(40);
            tableLayoutPanel.RowStyles[0].Height = DpiLayout.ScaleHeight(24);
        }

        /// <summary>
        /// Enables or disables only the number box and the button; the description box is read-only
        /// in any case.
        /// </summary>
        public bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                textBoxHgNumber.Enabled = value;
                buttonHg.Enabled = value;
            }
        }

        public bool AllowCreateNew { get; set; }

        public void InitControl(DataControl dc)
        {
            _dc = dc;
            SetSettingSpecificStrings();
        }

        /// <summary>
        /// Passes this control as sender, so HgUpdated is raised with the management's current
        /// SelectedHg.
        /// </summary>
        public void InitData(ILvManagement lgm)
        {
            _lgm = lgm;
            UpdateHauptgruppe(this, new EventArgsTyped<Hauptgruppe>(_lgm.SelectedHg));
        }

        private void SetSettingSpecificStrings()
        {
            buttonHg.Text = VersionSpecific.HgShort;
        }

        /// <summary>
        /// The dialog starts on the current Value, and its SelectedHgUpdate events run through
        /// UpdateHauptgruppe. The finally block raises the closed event and removes both handlers
        /// even if ShowDialog throws.
        /// </summary>
        private void buttonHg_Click(object sender, EventArgs e)
        {
            var formHg = new FormHauptgruppe(_dc, AllowCreateNew, _lgm, Value);
            // Adds the handlers that are subscribed to this control at the moment of the click;
            // later subscribers are not forwarded.
            formHg.ProjectPositionsUpdated += ProjectPositionsUpdated;
            formHg.SelectedHgUpdate += UpdateHauptgruppe;
            try
            {
                HgSelectionDialogOpening?.Invoke(this, EventArgs.Empty);
                formHg.ShowDialog();
            }
            finally
            {
                HgSelectionDialogClosed?.Invoke(this, EventArgs.Empty);
                formHg.SelectedHgUpdate -= UpdateHauptgruppe;
                formHg.ProjectPositionsUpdated -= ProjectPositionsUpdated;
            }
        }
        /// <summary>
        /// A null argument leaves Value null and clears both boxes. HgUpdated is raised only when
        /// the sender is an HgSelector or a FormHauptgruppe.
        /// </summary>
        public void UpdateHauptgruppe(object sender, EventArgsTyped<Hauptgruppe> e)
        {
            if (_lgm == null)
                return;
            Value = e?.Value;
            SetHauptgruppe();
            if (HgUpdated != null && (sender is HgSelector || sender is FormHauptgruppe))
            {
                HgUpdated(sender, e);
            }
        }

        public void SetHauptgruppe()
        {
            if (_lgm == null)
                return;

            _suspendTextChanged = true;

            // The number box becomes read-only while the management holds no Hauptgruppen.
            textBoxHgNumber.ReadOnly = _lgm.Hauptgruppen.Count == 0;
            if (Value == null)
            {
                textBoxHgNumber.Text = "";
                textboxHgBezeichnung.Text = "";
            }
            else
            {
                textBoxHgNumber.Text = Value.Nummer;
                textboxHgBezeichnung.Text = Value.Bezeichnung;
            }
            _suspendTextChanged = false;
        }

        /// <summary>
        /// Example: typing "a1" gives a length of 2, so the text becomes "A1" (that write is
        /// suppressed) and is looked up. A match goes through UpdateHauptgruppe; if there is no
        /// match, the previous group's number is restored, or the box is emptied when there was
        /// none.
        /// </summary>
        private void textBoxOgNumber_TextChanged(object sender, EventArgs e)
        {
            if (_suspendTextChanged)
                return;

            if (textBoxHgNumber.Text.Length == LengthHg)
            {
                var lastHg = Value;
                _suspendTextChanged = true;
                try
                {
                    textBoxHgNumber.Text = textBoxHgNumber.Text.ToUpper();
                    Value = _lgm.Hauptgruppen.GetHauptgruppeByNumber(textBoxHgNumber.Text);
                    if (Value != null)
                    {
                        UpdateHauptgruppe(this, new EventArgsTyped<Hauptgruppe>(Value));
                    }
                    else
                    {
                        Value = lastHg;
                        textBoxHgNumber.Text = Value?.Nummer ?? "";
                    }
                }
                finally
                {
                    _suspendTextChanged = false;
                }
            }
        }

        /// <summary>
        /// Discards a partial entry, such as a single character, by showing the selected group's
        /// number again.
        /// </summary>
        private void textBoxHgNumber_Leave(object sender, EventArgs e)
        {
            textBoxHgNumber.Text = Value != null ? Value.Nummer : "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Designer bitte nicht verändern
        /// </summary>
        private void InitializeComponent()
        {
            this.textboxHgBezeichnung = new LanbeVio.UiControls.SydanixTextBox();
            this.buttonHg = new LanbeVio.UiControls.AvaButton();
            this.textBoxHgNumber = new LanbeVio.UiControls.SydanixTextBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // textboxHgBezeichnung
            // 
            this.textboxHgBezeichnung.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textboxHgBezeichnung.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.textboxHgBezeichnung.Location = new System.Drawing.Point(123, 0);
            this.textboxHgBezeichnung.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.textboxHgBezeichnung.Name = "textboxHgBezeichnung";
            this.textboxHgBezeichnung.ReadOnly = true;
            this.textboxHgBezeichnung.Size = new System.Drawing.Size(298, 24);
            this.textboxHgBezeichnung.TabIndex = 20;
            this.textboxHgBezeichnung.TabStop = false;
            // 
            // buttonHg
            // 
            this.buttonHg.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonHg.Location = new System.Drawing.Point(0, 0);
            this.buttonHg.Margin = new System.Windows.Forms.Padding(0);
            this.buttonHg.Name = "buttonHg";
            this.buttonHg.Role = LanbeVio.UiControls.ButtonRole.Choose;
            this.buttonHg.TabIndex = 2;
            this.buttonHg.UseVisualStyleBackColor = true;
            this.buttonHg.Click += new System.EventHandler(this.buttonHg_Click);
            // 
            // textBoxHgNumber
            // 
            this.textBoxHgNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxHgNumber.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.textBoxHgNumber.Location = new System.Drawing.Point(83, 0);
            this.textBoxHgNumber.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.textBoxHgNumber.MaxLength = 2;
            this.textBoxHgNumber.Name = "textBoxHgNumber";
            this.textBoxHgNumber.Size = new System.Drawing.Size(37, 24);
            this.textBoxHgNumber.TabIndex = 1;
            this.textBoxHgNumber.TextChanged += new System.EventHandler(this.textBoxOgNumber_TextChanged);
            this.textBoxHgNumber.Leave += new System.EventHandler(this.textBoxHgNumber_Leave);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.buttonHg, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.textboxHgBezeichnung, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxHgNumber, 1, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(421, 24);
            this.tableLayoutPanel.TabIndex = 21;
            // 
            // HgSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "HgSelector";
            this.Size = new System.Drawing.Size(421, 24);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private LanbeVio.UiControls.SydanixTextBox textboxHgBezeichnung;
        private LanbeVio.UiControls.AvaButton buttonHg;
        private LanbeVio.UiControls.SydanixTextBox textBoxHgNumber;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    }
}
