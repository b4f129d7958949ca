/*
 * A WinForms user control that shows the current AZ of the project data held by a DataControl,
 * with its index in a read-only number box and its date range in a label. InitControl must run
 * first, because it stores the DataControl that every other method reads; SetControl then copies
 * CurrentAz into the display. The AZ button opens FormAzEdit, whose events call back into
 * SetControl and raise ValueChanged, UpdateAmb and UpdateIstMengen for the host. The end button
 * builds the next AZ through CreateNextAz and appends it. The layout code scales the column widths
 * for DPI and centres a 24-pixel-high table vertically.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;

// ReSharper disable StringLiteralTypo

namespace AVAAbrechnung.UiControls
{
    public class AzSelector : AvaUserControl
    {
        /// <summary>
        /// Full is the only mode that keeps the end button, ReadOnly also disables both buttons,
        /// and SelectLocal also hides the date label.
        /// </summary>
        public enum Mode
        {
            Full,
            SelectAndEdit,
            SelectLocal,
            ReadOnly
        }

        /// <summary>
        /// Unscaled widths for table columns 0, 1 and 3, matching the designer styles; column 2 is
        /// percent-sized and takes whatever width is left.
        /// </summary>
        private const int AzButtonWidth = 106;
        private const int AzNumberWidth = 65;
        private const int EndAzButtonWidth = 106;

        /// <summary>
        /// Builds a new resource manager on each call and looks the key up in the resources tied to
        /// the AzSelector type.
        /// </summary>
        private static string UiText(string key) => new ComponentResourceManager(typeof(AzSelector)).GetString(key);

        private DataControl _dc;
        /// <summary>
        /// Snapshot of CurrentAz taken by SetControl; it is stale whenever CurrentAz changes
        /// without SetControl running again.
        /// </summary>
        private AuswertungsZeitraum _selectedAz;

        private IContainer components;
        private AvaButton buttonEndAz;
        private Label labelAzTimespan;
        private AvaButton buttonAz;
        private AbisNumberTextBox textBoxAzNumber;
        private TableLayoutPanel tableLayoutPanel;

        public event EventHandler UpdateAmb;
        public event EventHandler UpdateIstMengen;
        public event EventHandler ValueChanged;

        /// <summary>
        /// Returns the snapshot from the last SetControl call, not the live CurrentAz.
        /// </summary>
        public AuswertungsZeitraum Value => _selectedAz;

        public AzSelector()
        {
            InitializeComponent();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutInnerControls();
        }

        /// <summary>
        /// Never lets the control get shorter than the number box, so the box is not clipped; the
        /// null check covers calls made before InitializeComponent has created the box.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (textBoxAzNumber is not null && textBoxAzNumber.Height > height)
            {
                height = textBoxAzNumber.Height;
            }

            base.SetBoundsCore(x, y, width, height, specified);
        }

        /// <summary>
        /// Called from OnLayout, which can fire before the child controls exist or while the
        /// control has no size, hence the two early returns.
        /// </summary>
        private void LayoutInnerControls()
        {
            if (tableLayoutPanel is null)
            {
                return;
            }

            if (ClientSize.Width <= 0 || ClientSize.Height <= 0)
            {
                return;
            }
            
            tableLayoutPanel.ColumnStyles[0].Width = DpiLayout.ScaleWidth(AzButtonWidth);
            tableLayoutPanel.ColumnStyles[1].Width = DpiLayout.ScaleWidth(AzNumberWidth);
            tableLayoutPanel.ColumnStyles[3].Width = DpiLayout.ScaleWidth(EndAzButtonWidth);

            buttonAz.Margin = Padding.Empty;
            buttonEndAz.Margin = Padding.Empty;

            // Example: a client height of 30 and an innerHeight of 24 at 100 % scaling gives
            // centerY = 3; a client shorter than 24 clamps to 0. Only Y and Height are applied.
            var innerHeight = DpiLayout.ScaleHeight(24);
            var centerY = Math.Max(0, (ClientSize.Height - innerHeight) / 2);
            tableLayoutPanel.SetBounds(0, centerY, 0, innerHeight, BoundsSpecified.Y | BoundsSpecified.Height);
        }

        protected override void ApplyCustomDpiLayout()
        {
            LayoutInnerControls();
        }

        // --------------------------------------------------------------------
        // InitControl
        // --------------------------------------------------------------------
        public void InitControl(DataControl dc, Mode mode)
        {
            // SetControl, EndAz and the dialog handlers all dereference _dc, so this call must
            // come before any of them.
            _dc = dc;

            if (mode != Mode.Full)
            {
                tableLayoutPanel.ColumnStyles[3].Width = 0;
                tableLayoutPanel.Controls.Remove(buttonEndAz);
            }

            if (mode == Mode.ReadOnly) EnableControls(false);

            if (mode == Mode.SelectLocal)
            {
                labelAzTimespan.Visible = false;
            }
        }

        // --------------------------------------------------------------------
        // SetControl
        // --------------------------------------------------------------------
        public void SetControl()
        {
            var abreData = _dc.AbreData;
            _selectedAz = abreData.CurrentAz;

            // Reset on every call, because the branch for an empty collection replaces this text
            // with the create text.
            buttonEndAz.Text = Properties.Resources.AzSelector_EndAz;

            // With no current AZ the box shows either the no-AZ text (empty collection, end button
            // offers creation) or the all-AZ text; the label is cleared in both cases.
            if (_selectedAz is null)
            {
                if (abreData.AzCol.Count == 0)
                {
                    textBoxAzNumber.Text = Properties.Resources.AzSelector_NoAz;
                    buttonEndAz.Text = Properties.Resources.AzSelector_CreateAz;
                }
                else
                {
                    textBoxAzNumber.Text = Properties.Resources.AzSelector_AllAz;
                }

                labelAzTimespan.Text = "";
            }
            else
            {
                textBoxAzNumber.Text = _selectedAz.Index;
                labelAzTimespan.Text = _selectedAz.ToDateString();
            }
        }

        // --------------------------------------------------------------------
        // EnableControls
        // --------------------------------------------------------------------
        public void EnableControls(bool set)
        {
            buttonAz.Enabled = set;
            buttonEndAz.Enabled = set;
        }

        // --------------------------------------------------------------------
        // ButtonAz_Click
        // --------------------------------------------------------------------
        private void buttonAz_Click(object sender, EventArgs e)
        {
            // A new dialog on each click, so the handlers are attached to that instance only.
            var formAzEdit = new FormAzEdit(_dc, _selectedAz);
            formAzEdit.ValueChanged += FormAzOnValueChanged;
            formAzEdit.ListUpdated += FormAzOnItemUpdated;
            formAzEdit.ShowDialog();
        }

        // --------------------------------------------------------------------
        // ButtonEndAz_Click
        // --------------------------------------------------------------------
        private void buttonEndAz_Click(object sender, EventArgs e)
        {
            EndAz(null);
        }

        /// <summary>
        /// Closes the current AZ by appending the next one. Nothing changes when the current AZ has
        /// a Schlussrechnung or when the start dialog is cancelled. The button passes a null
        /// preisBasis.
        /// </summary>
        public void EndAz(AvaDateTime preisBasis)
        {
            var abreData = _dc.AbreData;
            var curAz = abreData.CurrentAz;

            // With no current AZ the null-conditional makes this false, so a first AZ can still be
            // created.
            if (curAz?.Abschlagsrechnung is Schlussrechnung)
            {
                FormUtils.ShowMessageBoxError(UiText("K09CodeText1"));
                return;
            }

            // A null startDate makes CreateNextAz show FormStartNewAz.
            var newAz = CreateNextAz(_dc, abreData, null, preisBasis);

            if (newAz is not null)
            {
                abreData.AzCol.Add(newAz);
                abreData.AzCol.SetClosedAzStatus(abreData.CurrentAz);
                
                // Raised before SetControl, so handlers run while _selectedAz still holds the
                // previous AZ.
                ValueChanged?.Invoke(this, EventArgs.Empty);
                UpdateAmb?.Invoke(this, EventArgs.Empty);

                SetControl();
            }
        }

        // --------------------------------------------------------------------
        // FormAzOnValueChanged
        // --------------------------------------------------------------------
        private void FormAzOnValueChanged(object sender, EventArgsTyped<AuswertungsZeitraum> e)
        {
            var abreData = _dc.AbreData;

            // If closed AZs may be edited, the chosen AZ becomes current. Otherwise the current AZ
            // is cleared, and a choice other than LatestAz only shows a warning and returns with
            // no refresh and no events.
            if (_dc.ConfigPrg.EnableEditClosedAz)
            {
                abreData.SetCurrentAz(e.Value);
            }
            else
            {
                abreData.SetCurrentAz(null);
                if (abreData.LatestAz != e.Value)
                {
                    FormUtils.ShowMessageBoxWarning(UiText("K09CodeText2"));
                    return;
                }
            }

            // The refresh happens first here, so all three events fire with Value already updated.
            SetControl();
            
            ValueChanged?.Invoke(this, EventArgs.Empty);
            UpdateAmb?.Invoke(this, EventArgs.Empty);
            UpdateIstMengen?.Invoke(this, EventArgs.Empty);
        }

        // --------------------------------------------------------------------
        // FormAzOnItemUpdated
        // --------------------------------------------------------------------
        private void FormAzOnItemUpdated(object sender, EventArgs e)
        {
            // A list change only refreshes the display and raises UpdateAmb, not ValueChanged.
            SetControl();
            UpdateAmb?.Invoke(this, EventArgs.Empty);
        }

        // --------------------------------------------------------------------
        // CreateNextAz
        // --------------------------------------------------------------------
        public static AuswertungsZeitraum CreateNextAz(DataControl dc, AbreProjectData abreData, AvaDateTime startDate, AvaDateTime preisBasis)
        {
            // The new AZ comes from the collection but is not added here; the caller must add it.
            // Given a startDate, the dialog is skipped. Without one, FormStartNewAz receives the
            // new AZ, the current AZ and preisBasis, and Cancel yields null.
            var newAz = abreData.AzCol.CreateNextAz();

            if (startDate is null)
            {
                var formStartNewAz = new FormStartNewAz(dc, newAz, abreData.CurrentAz, preisBasis);

                if (DialogResult.Cancel == formStartNewAz.ShowDialog())
                {
                    return null;
                }
            }
            else
            {
                newAz.StartDate = startDate;
            }

            return newAz;
        }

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
            buttonEndAz = new AvaButton();
            labelAzTimespan = new Label();
            buttonAz = new AvaButton();
            tableLayoutPanel = new TableLayoutPanel();
            textBoxAzNumber = new AbisNumberTextBox();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // buttonEndAz
            // 
            buttonEndAz.Location = new Point(341, 0);
            buttonEndAz.Margin = new Padding(0);
            buttonEndAz.Name = "buttonEndAz";
            buttonEndAz.Anchor = AnchorStyles.Left;
            buttonEndAz.TabIndex = 20;
            buttonEndAz.Text = "AZ abschließen";
            buttonEndAz.UseVisualStyleBackColor = true;
            buttonEndAz.Click += buttonEndAz_Click;
            // 
            // labelAzTimespan
            // 
            labelAzTimespan.AutoSize = true;
            labelAzTimespan.Dock = DockStyle.Fill;
            labelAzTimespan.Font = new Font("Segoe UI", 9.5F);
            labelAzTimespan.Location = new Point(174, 0);
            labelAzTimespan.Name = "labelAzTimespan";
            labelAzTimespan.Size = new Size(164, 24);
            labelAzTimespan.TabIndex = 17;
            labelAzTimespan.Text = "01-03-2022  - 01-05-2022";
            labelAzTimespan.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // buttonAz
            // 
            buttonAz.Location = new Point(0, 0);
            buttonAz.Margin = new Padding(0);
            buttonAz.Name = "buttonAz";
            buttonAz.Anchor = AnchorStyles.Left;
            buttonAz.TabIndex = 16;
            buttonAz.Text = "AZ";
            buttonAz.UseVisualStyleBackColor = true;
            buttonAz.Click += buttonAz_Click;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 4;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.Controls.Add(textBoxAzNumber, 1, 0);
            tableLayoutPanel.Controls.Add(buttonAz, 0, 0);
            tableLayoutPanel.Controls.Add(buttonEndAz, 3, 0);
            tableLayoutPanel.Controls.Add(labelAzTimespan, 2, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin = new Padding(0, 1, 0, 1);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Size = new Size(467, 24);
            tableLayoutPanel.TabIndex = 21;
            // 
            // textBoxAzNumber
            // 
            textBoxAzNumber.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            textBoxAzNumber.BackColor = SystemColors.Control;
            textBoxAzNumber.DecimalDigits = 0;
            textBoxAzNumber.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxAzNumber.DelayedTextChangedTimeout = 3000;
            textBoxAzNumber.Font = new Font("Segoe UI", 9.5F);
            textBoxAzNumber.InputMask = TextBoxInputMask.None;
            textBoxAzNumber.Location = new Point(109, 0);
            textBoxAzNumber.Margin = new Padding(3, 0, 3, 0);
            textBoxAzNumber.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxAzNumber.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxAzNumber.Name = "textBoxAzNumber";
            textBoxAzNumber.ReadOnly = true;
            textBoxAzNumber.Size = new Size(59, 24);
            textBoxAzNumber.TabIndex = 15;
            // 
            // AzSelector
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            MinimumSize = new Size(0, 0);
            Name = "AzSelector";
            Size = new Size(467, 24);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
