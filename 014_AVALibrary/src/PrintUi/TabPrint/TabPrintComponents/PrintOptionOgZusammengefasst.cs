/*
 * Presents three mutually exclusive ways to print the top groups, plus a group-number checkbox
 * that only applies to the third way, and maps them to and from a DruckParamsPosition. SetForm
 * sets _formIsLoading while it loads, so the change handlers raise nothing during loading. After
 * loading, a radio button that becomes checked raises OgRestrictionChanged and OgPrintChanged, and
 * the checkbox raises OgPrintChanged alone. SetFormLayout and the DPI override both size the third
 * table row, which is shown at a scaled 42 or collapsed to 0.
 */
using LanbeVio;
using LanbeVio.Config;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;
using AVALibrary.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AVALibrary.PrintUi.TabPrint.TabPrintComponents
{
    public class PrintOptionOgZusammengefasst : AvaUserControl
    {
        /// <summary>
        /// Raised when the checkbox toggles, and after OgRestrictionChanged when a radio button
        /// becomes checked.
        /// </summary>
        public event EventHandler? OgPrintChanged;
        public event EventHandler? OgRestrictionChanged;
        /// <summary>
        /// 118 − 76 = 42, the unscaled height of the third row that SetFormLayout can collapse.
        /// </summary>
        public const int LogicalHeight = 118;
        public const int LogicalCompactHeight = 76;

        public int RequiredLogicalHeight => this._allowEinzelmengen ? LogicalHeight : LogicalCompactHeight;

        /// <summary>
        /// Hides the base Enabled so that only the group box is toggled; SaveForm reads this to
        /// force the separate mode.
        /// </summary>
        public new bool Enabled
        {
            get => this.groupBoxObergruppen.Enabled;
            set => this.groupBoxObergruppen.Enabled = value;
        }

        private bool _formIsLoading;
        /// <summary>
        /// Starts true to match the designer, which places both third-row controls.
        /// </summary>
        private bool _allowEinzelmengen = true;

        private IContainer components;
        private GroupBox groupBoxObergruppen;
        private TableLayoutPanel tableLayoutPanelOgPrint;
        private RadioButton radioButtonOgZusammengefasstEinzelmengen;
        private RadioButton radioButtonOgZusammengefasst;
        private RadioButton radioButtonOGgetrennt;
        private CheckBox checkBoxOoZusammengefasstOgNummer;
        private ToolTip toolTip;

        public PrintOptionOgZusammengefasst()
        {
            InitializeComponent();
            CaptureDesignerLayoutBaseline();
        }

        /// <summary>
        /// The Contains checks stop a second call with the same value from adding or removing a
        /// control twice.
        /// </summary>
        public void SetFormLayout(bool allowEinzelmengen = true)
        {
            this._allowEinzelmengen = allowEinzelmengen;
            Control[] controlsToToggle =
            [
                radioButtonOgZusammengefasstEinzelmengen,
                checkBoxOoZusammengefasstOgNummer
            ];

            if (allowEinzelmengen)
            {
                if (!this.tableLayoutPanelOgPrint.Contains(this.radioButtonOgZusammengefasstEinzelmengen))
                    this.tableLayoutPanelOgPrint.Controls.Add(this.radioButtonOgZusammengefasstEinzelmengen, 0, 2);
                if (!this.tableLayoutPanelOgPrint.Contains(this.checkBoxOoZusammengefasstOgNummer))
                    this.tableLayoutPanelOgPrint.Controls.Add(this.checkBoxOoZusammengefasstOgNummer, 1, 2);
            }
            else
            {
                foreach (Control control in controlsToToggle)
                {
                    if (this.tableLayoutPanelOgPrint.Contains(control))
                        this.tableLayoutPanelOgPrint.Controls.Remove(control);
                }
            }

            // Runs after the membership change so the row collapses to 0 when its controls are
            // gone.
            ApplyOptionRowLayout();
        }

        /// <summary>
        /// Reapplied here so the absolute row height follows the current scaling instead of the
        /// designer's unscaled 42.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            ApplyOptionRowLayout();
        }

        private void ApplyOptionRowLayout()
        {
            this.tableLayoutPanelOgPrint.RowStyles[2].SizeType = SizeType.Absolute;
            this.tableLayoutPanelOgPrint.RowStyles[2].Height =
                this._allowEinzelmengen ? base.DpiLayout.ScaleHeight(42) : 0;
        }

        /// <summary>
        /// If canUniteOg is false, the separate mode is forced whatever dp holds. If PrintModeOg
        /// matches none of the three values, the previous selection stays.
        /// </summary>
        public void SetForm(DruckParamsPosition dp, bool canUniteOg)
        {
            this._formIsLoading = true;

            this.SetSettingSpecificStrings();
            if (canUniteOg == false || dp.PrintModeOg == PrintContentOGs.OgGetrennt)
                this.radioButtonOGgetrennt.Checked = true;
            else if (dp.PrintModeOg == PrintContentOGs.OgZusammengefasst)
                this.radioButtonOgZusammengefasst.Checked = true;
            else if(dp.PrintModeOg == PrintContentOGs.OgZusammengefasstWithEinzelmengen)
                this.radioButtonOgZusammengefasstEinzelmengen.Checked = true;
            // Set here because the handler that normally does this returns early while loading. The
            // radio button is enabled only below, so canUniteOg stands for its state.
            this.checkBoxOoZusammengefasstOgNummer.Enabled = (this.radioButtonOgZusammengefasstEinzelmengen.Checked && canUniteOg);
            // Loaded even while the checkbox is disabled, so SaveForm writes the same value back.
            this.checkBoxOoZusammengefasstOgNummer.Checked = dp.PrintOgEinzelmengenOgNumber;

            // Enabling here raises EnabledChanged on the Einzelmengen radio button, but its
            // handler still returns early because the flag is set.
            this.radioButtonOgZusammengefasst.Enabled = this.radioButtonOgZusammengefasstEinzelmengen.Enabled = canUniteOg;

            this._formIsLoading = false;
        }

        /// <summary>
        /// The checkbox value is written back whatever mode is chosen.
        /// </summary>
        public void SaveForm(DruckParamsPosition dp)
        {
            if (this.Enabled == false || this.radioButtonOGgetrennt.Checked)
                dp.PrintModeOg = PrintContentOGs.OgGetrennt;
            else if (this.radioButtonOgZusammengefasst.Checked)
                dp.PrintModeOg = PrintContentOGs.OgZusammengefasst;
            else if (this.radioButtonOgZusammengefasstEinzelmengen.Checked)
            {
                dp.PrintModeOg = PrintContentOGs.OgZusammengefasstWithEinzelmengen;
                // nicht in Form vorhanden -> geerbte Einstellungen überschreiben
                dp.PrintAkzMengen = false;
            }
            dp.PrintOgEinzelmengenOgNumber = this.checkBoxOoZusammengefasstOgNummer.Checked;
        }

        /// <summary>
        /// Replaces the designer's fixed texts with version-specific wording.
        /// </summary>
        private void SetSettingSpecificStrings()
        {
            this.groupBoxObergruppen.Text = VersionSpecific.OgPlural;
            this.radioButtonOGgetrennt.Text = string.Format(Resources.StructureSeperated, VersionSpecific.OgShort);
            this.radioButtonOgZusammengefasst.Text = string.Format(Resources.StructureUnited, VersionSpecific.OgShort);
            this.radioButtonOgZusammengefasstEinzelmengen.Text = string.Format(Resources.StructureUnitedWithIndividuals, VersionSpecific.OgShort);
            this.checkBoxOoZusammengefasstOgNummer.Text = string.Format(Resources.StructureNumShort, VersionSpecific.OgShort);
        }

        private void radioButtonOgGetrennt_CheckedChanged(object sender, EventArgs e)
        {
            if (this._formIsLoading)
                return;
            // Switching raises CheckedChanged on the button losing the check as well, so only the
            // newly checked one raises events.
            if (sender is RadioButton { Checked: true })
            {
                this.OgRestrictionChanged?.Invoke(this, EventArgs.Empty);
                this.OgPrintChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shared by CheckedChanged and EnabledChanged, so enabling or disabling the radio button
        /// while it is checked also raises both events.
        /// </summary>
        private void radioButtonOgZusammengefasstEinzelmengen_CheckedEnabledChanged(object sender, EventArgs e)
        {
            if (this._formIsLoading)
                return;
            this.checkBoxOoZusammengefasstOgNummer.Enabled = (this.radioButtonOgZusammengefasstEinzelmengen.Checked && this.radioButtonOgZusammengefasstEinzelmengen.Enabled);
            if (sender is RadioButton { Checked: true })
            {
                this.OgRestrictionChanged?.Invoke(this, EventArgs.Empty);
                this.OgPrintChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A checkbox change never raises OgRestrictionChanged.
        /// </summary>
        private void checkBoxOoZusammengefasstOgNummer_CheckedChanged(object sender, EventArgs e)
        {
            if (this._formIsLoading)
                return;
            this.OgPrintChanged?.Invoke(this, EventArgs.Empty);
        }

        private void radioButtonOgZusammengefasst_CheckedChanged(object sender, EventArgs e)
        {
            if (this._formIsLoading)
                return;
            if (sender is RadioButton { Checked: true })
            {
                this.OgRestrictionChanged?.Invoke(this, EventArgs.Empty);
                this.OgPrintChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The same message, which may be null, is applied to both united options.
        /// </summary>
        public void SetDisabledMessage(string? message)
        {
            FormUtils.ShowTooltipOnDisabledControl(this.tableLayoutPanelOgPrint, this.radioButtonOgZusammengefasst, this.toolTip, message);
            FormUtils.ShowTooltipOnDisabledControl(this.tableLayoutPanelOgPrint, this.radioButtonOgZusammengefasstEinzelmengen, this.toolTip, message);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Row 2's 42f height and the default check on the separate mode are starting values only;
        /// ApplyOptionRowLayout and SetForm overwrite them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.groupBoxObergruppen = new GroupBox();
            this.tableLayoutPanelOgPrint = new TableLayoutPanel();
            this.radioButtonOgZusammengefasstEinzelmengen = new RadioButton();
            this.radioButtonOgZusammengefasst = new RadioButton();
            this.radioButtonOGgetrennt = new RadioButton();
            this.checkBoxOoZusammengefasstOgNummer = new CheckBox();
            this.toolTip = new ToolTip(this.components);
            this.groupBoxObergruppen.SuspendLayout();
            this.tableLayoutPanelOgPrint.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxObergruppen
            // 
            this.groupBoxObergruppen.Controls.Add(this.tableLayoutPanelOgPrint);
            this.groupBoxObergruppen.Dock = DockStyle.Fill;
            this.groupBoxObergruppen.Font = new Font("Segoe UI", 9.5f);
            this.groupBoxObergruppen.Location = new Point(0, 0);
            this.groupBoxObergruppen.Margin = new Padding(0);
            this.groupBoxObergruppen.Name = "groupBoxObergruppen";
            this.groupBoxObergruppen.Padding = new Padding(0);
            this.groupBoxObergruppen.Size = new Size(232, LogicalHeight);
            this.groupBoxObergruppen.TabIndex = 20;
            this.groupBoxObergruppen.TabStop = false;
            this.groupBoxObergruppen.Text = "Obergruppen";
            // 
            // tableLayoutPanelOgPrint
            // 
            this.tableLayoutPanelOgPrint.ColumnCount = 2;
            this.tableLayoutPanelOgPrint.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanelOgPrint.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 68f));
            this.tableLayoutPanelOgPrint.Controls.Add(this.radioButtonOgZusammengefasstEinzelmengen, 0, 2);
            this.tableLayoutPanelOgPrint.Controls.Add(this.radioButtonOgZusammengefasst, 0, 1);
            this.tableLayoutPanelOgPrint.Controls.Add(this.radioButtonOGgetrennt, 0, 0);
            this.tableLayoutPanelOgPrint.Controls.Add(this.checkBoxOoZusammengefasstOgNummer, 1, 2);
            this.tableLayoutPanelOgPrint.Dock = DockStyle.Fill;
            this.tableLayoutPanelOgPrint.Location = new Point(0, 17);
            this.tableLayoutPanelOgPrint.Name = "tableLayoutPanelOgPrint";
            this.tableLayoutPanelOgPrint.RowCount = 4;
            this.tableLayoutPanelOgPrint.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            this.tableLayoutPanelOgPrint.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            this.tableLayoutPanelOgPrint.RowStyles.Add(new RowStyle(SizeType.Absolute, 42f));
            this.tableLayoutPanelOgPrint.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanelOgPrint.Size = new Size(232, 101);
            this.tableLayoutPanelOgPrint.TabIndex = 1;
            // 
            // radioButtonOgZusammengefasstEinzelmengen
            // 
            this.radioButtonOgZusammengefasstEinzelmengen.Anchor = AnchorStyles.Left;
            this.radioButtonOgZusammengefasstEinzelmengen.AutoSize = true;
            this.radioButtonOgZusammengefasstEinzelmengen.ForeColor = SystemColors.ControlText;
            this.radioButtonOgZusammengefasstEinzelmengen.Location = new Point(3, 50);
            this.radioButtonOgZusammengefasstEinzelmengen.Margin = new Padding(3, 2, 2, 2);
            this.radioButtonOgZusammengefasstEinzelmengen.Name = "radioButtonOgZusammengefasstEinzelmengen";
            this.radioButtonOgZusammengefasstEinzelmengen.Size = new Size(153, 38);
            this.radioButtonOgZusammengefasstEinzelmengen.TabIndex = 12;
            this.radioButtonOgZusammengefasstEinzelmengen.Text = "OG zusammengefasst\r\nmit Einzelmengen";
            this.radioButtonOgZusammengefasstEinzelmengen.UseVisualStyleBackColor = true;
            this.radioButtonOgZusammengefasstEinzelmengen.CheckedChanged += this.radioButtonOgZusammengefasstEinzelmengen_CheckedEnabledChanged;
            this.radioButtonOgZusammengefasstEinzelmengen.EnabledChanged += this.radioButtonOgZusammengefasstEinzelmengen_CheckedEnabledChanged;
            // 
            // radioButtonOgZusammengefasst
            // 
            this.tableLayoutPanelOgPrint.SetColumnSpan(this.radioButtonOgZusammengefasst, 2);
            this.radioButtonOgZusammengefasst.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.radioButtonOgZusammengefasst.AutoSize = true;
            this.radioButtonOgZusammengefasst.ForeColor = SystemColors.ControlText;
            this.radioButtonOgZusammengefasst.Location = new Point(3, 26);
            this.radioButtonOgZusammengefasst.Margin = new Padding(3, 0, 2, 0);
            this.radioButtonOgZusammengefasst.Name = "radioButtonOgZusammengefasst";
            this.radioButtonOgZusammengefasst.Size = new Size(153, 20);
            this.radioButtonOgZusammengefasst.TabIndex = 9;
            this.radioButtonOgZusammengefasst.Text = "OG zusammengefasst";
            this.radioButtonOgZusammengefasst.UseVisualStyleBackColor = true;
            this.radioButtonOgZusammengefasst.CheckedChanged += this.radioButtonOgZusammengefasst_CheckedChanged;
            // 
            // radioButtonOGgetrennt
            // 
            this.tableLayoutPanelOgPrint.SetColumnSpan(this.radioButtonOGgetrennt, 2);
            this.radioButtonOGgetrennt.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.radioButtonOGgetrennt.AutoSize = true;
            this.radioButtonOGgetrennt.Checked = true;
            this.radioButtonOGgetrennt.ForeColor = SystemColors.ControlText;
            this.radioButtonOGgetrennt.Location = new Point(3, 2);
            this.radioButtonOGgetrennt.Margin = new Padding(3, 0, 2, 0);
            this.radioButtonOGgetrennt.Name = "radioButtonOGgetrennt";
            this.radioButtonOGgetrennt.Size = new Size(98, 20);
            this.radioButtonOGgetrennt.TabIndex = 11;
            this.radioButtonOGgetrennt.TabStop = true;
            this.radioButtonOGgetrennt.Text = "OG getrennt";
            this.radioButtonOGgetrennt.UseVisualStyleBackColor = true;
            this.radioButtonOGgetrennt.CheckedChanged += this.radioButtonOgGetrennt_CheckedChanged;
            // 
            // checkBoxOoZusammengefasstOgNummer
            // 
            this.checkBoxOoZusammengefasstOgNummer.Anchor = AnchorStyles.Left;
            this.checkBoxOoZusammengefasstOgNummer.AutoSize = true;
            this.checkBoxOoZusammengefasstOgNummer.Enabled = false;
            this.checkBoxOoZusammengefasstOgNummer.Location = new Point(167, 50);
            this.checkBoxOoZusammengefasstOgNummer.Margin = new Padding(3, 2, 2, 2);
            this.checkBoxOoZusammengefasstOgNummer.Name = "checkBoxOoZusammengefasstOgNummer";
            this.checkBoxOoZusammengefasstOgNummer.Size = new Size(55, 38);
            this.checkBoxOoZusammengefasstOgNummer.TabIndex = 13;
            this.checkBoxOoZusammengefasstOgNummer.Text = "OG-\r\nNum";
            this.checkBoxOoZusammengefasstOgNummer.UseVisualStyleBackColor = true;
            this.checkBoxOoZusammengefasstOgNummer.CheckedChanged += this.checkBoxOoZusammengefasstOgNummer_CheckedChanged;
            // 
            // PrintOptionOgZusammengefasst
            // 
            this.AutoScaleDimensions = new SizeF(7f, 17f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxObergruppen);
            this.Font = new Font("Segoe UI", 9.5f);
            this.Name = "PrintOptionOgZusammengefasst";
            this.Size = new Size(232, LogicalHeight);
            this.groupBoxObergruppen.ResumeLayout(false);
            this.tableLayoutPanelOgPrint.ResumeLayout(false);
            this.tableLayoutPanelOgPrint.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
