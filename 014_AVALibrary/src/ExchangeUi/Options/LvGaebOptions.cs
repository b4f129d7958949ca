/*
 * Edits the export options for a GAEB export of an LV in a WinForms panel. SetForm takes an
 * ExportParamsLv, fills the schema list and loads the stored choices into the controls.
 * SetFormLayout shows or hides each option row by setting its table row height to zero, then
 * measures the visible height. SaveForm writes the control values back into the same
 * ExportParamsLv object. SetForm must therefore run first, since the other two methods read _ep.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Xml;
using LanbeVio.UiControls;
using AVALibrary.Selectors.Gaeb;
using AVALibrary.Properties;

namespace AVALibrary.ExchangeUi.Options
{
    public class LvGaebOptions : AvaExportOptionsControl
    {
        /// <summary>
        /// Set only by SetForm and null until then; SetFormLayout and SaveForm both read it.
        /// </summary>
        private ExportParamsLv _ep;
        private IContainer components;
        private CheckBox checkBoxOgsUnited;
        private CheckBox checkBoxRemoveUnusedPosition;
        private TableLayoutPanel tableLayoutPanel;
        private ComboBoxTextExportKurzLangtext comboBoxTextExportKurzLangtext;
        private AvaComboBox comboBoxSchema;
        private ToolTip toolTip1;
        private List<AvaEnumType> _cbDataSource = new List<AvaEnumType>();

        public LvGaebOptions()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the designer layout already exists when it is
            // captured.
            CaptureDesignerLayoutBaseline();
        }

        public override void SetForm(DataControl dc, ExportParams ep)
        {
            // Any other parameter type returns before base.SetForm, so the panel keeps its
            // previous state.
            if (!(ep is ExportParamsLv epG))
                return;

            _ep = epG;
            base.SetForm(dc, ep);

            _cbDataSource.Clear();
            // GetAllTypes builds a fresh list that replaces the field; version E3_1 is then
            // dropped when the GAEB phase does not support it.
            _cbDataSource = AvaEnumType.GetAllTypes(new GAEB.Schema.Version());

            if (!GaebXml31Export.SupportsPhase(_ep.GaebType))
                _cbDataSource.Remove(GAEB.Schema.Version.E3_1);

            comboBoxSchema.DataSource = _cbDataSource;

            // The stored flag counts only while the box is both enabled and visible, so a hidden
            // or disabled box comes up unchecked.
            checkBoxOgsUnited.Checked = _ep.OgUnited && checkBoxOgsUnited.Enabled && checkBoxOgsUnited.Visible;
            checkBoxRemoveUnusedPosition.Checked = _ep.RemoveUnusedPositions && checkBoxRemoveUnusedPosition.Visible;
            comboBoxTextExportKurzLangtext.InitializeComboBox(_ep.TextExport, false);

            // Falls back to E3_2 when the stored version is not offered, for example when E3_1 was
            // removed above.
            comboBoxSchema.SelectedItem = _cbDataSource.Contains(_ep.GaebVersion) ? _ep.GaebVersion : GAEB.Schema.Version.E3_2;
        }

        protected override void SetSettingSpecificStrings()
        {
            checkBoxOgsUnited.Text = string.Format(Resources.StructureUnited, VersionSpecific.OgPlural);
        }

        protected override void SetFormLayout()
        {
            // The option rows sit in table rows 1–4; row 0 is a 12-pixel spacer and row 5 takes up
            // the remaining space.
            SetOgZusammen(_ep.IsOgZusammenVisible());
            checkBoxOgsUnited.Enabled = _ep.IsOgZusammenAvailable(Dc);

            if (!checkBoxOgsUnited.Enabled)
                FormUtils.ShowTooltipOnDisabledControl(tableLayoutPanel, checkBoxOgsUnited, toolTip1, _ep.OgZusammenMessage);
            SetUnusedPositions(_ep.IsUnusedPositionAvailable);
            SetTextExport(_ep.GaebType != DP.X51);
            SetSchema(_ep.FileFormat == DataExchangeFileFormat.GaebXml);
            // Measured last, after hidden rows have been collapsed to height 0.
            HeightPixel = GetVisibleLayoutHeight(tableLayoutPanel);
        }

        private void SetOgZusammen(bool set)
        {
            checkBoxOgsUnited.Visible = set;
            // A visible row gets the DPI-aware baseline height; a hidden one gets 0.
            tableLayoutPanel.RowStyles[1].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, checkBoxOgsUnited) : 0;
        }

        private void SetUnusedPositions(bool set)
        {
            checkBoxRemoveUnusedPosition.Visible = set;
            tableLayoutPanel.RowStyles[2].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, checkBoxRemoveUnusedPosition) : 0;
        }

        private void SetTextExport(bool set)
        {
            comboBoxTextExportKurzLangtext.Visible = set;
            tableLayoutPanel.RowStyles[3].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, comboBoxTextExportKurzLangtext) : 0;
        }

        private void SetSchema(bool set)
        {
            comboBoxSchema.Visible = set;
            tableLayoutPanel.RowStyles[4].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, comboBoxSchema) : 0;
        }

        public override void SaveForm()
        {
            // Set on every save, whatever the UI shows.
            _ep.A2063FreeStructure = true;
            _ep.OgUnited = checkBoxOgsUnited.Checked;
            // Forced on in the VergleichExportImport module even when the box is unchecked.
            _ep.RemoveUnusedPositions = checkBoxRemoveUnusedPosition.Checked || Dc.CurrentModule == ProgramModule.VergleichExportImport;
            _ep.TextExport = comboBoxTextExportKurzLangtext.Value;
            _ep.GaebVersion = (GAEB.Schema.Version)comboBoxSchema.SelectedItem;
        }

        public override bool IsAvailable => true;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with absolute row heights of 12/26/26/30/30 pixels plus a fill row;
        /// SetFormLayout later overwrites rows 1–4.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            checkBoxOgsUnited = new CheckBox();
            checkBoxRemoveUnusedPosition = new CheckBox();
            tableLayoutPanel = new TableLayoutPanel();
            comboBoxTextExportKurzLangtext = new ComboBoxTextExportKurzLangtext();
            comboBoxSchema = new AvaComboBox();
            toolTip1 = new ToolTip(components);
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // checkBoxOgsUnited
            checkBoxOgsUnited.AutoSize = true;
            checkBoxOgsUnited.Location = new Point(4, 14);
            checkBoxOgsUnited.Margin = new Padding(4, 0, 4, 0);
            checkBoxOgsUnited.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxOgsUnited.Name = "checkBoxOgsUnited";
            checkBoxOgsUnited.Size = new Size(195, 19);
            checkBoxOgsUnited.TabIndex = 54;
            checkBoxOgsUnited.Text = "Obergruppen zusammengefasst";
            checkBoxOgsUnited.UseVisualStyleBackColor = true;
            // checkBoxRemoveUnusedPosition
            checkBoxRemoveUnusedPosition.AutoSize = true;
            checkBoxRemoveUnusedPosition.Location = new Point(4, 38);
            checkBoxRemoveUnusedPosition.Margin = new Padding(4, 0, 4, 0);
            checkBoxRemoveUnusedPosition.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxRemoveUnusedPosition.Name = "checkBoxRemoveUnusedPosition";
            checkBoxRemoveUnusedPosition.Size = new Size(206, 19);
            checkBoxRemoveUnusedPosition.TabIndex = 55;
            checkBoxRemoveUnusedPosition.Text = "nicht beauftr. Pos. nicht schreiben";
            checkBoxRemoveUnusedPosition.UseVisualStyleBackColor = true;
            // tableLayoutPanel
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(checkBoxOgsUnited, 0, 1);
            tableLayoutPanel.Controls.Add(checkBoxRemoveUnusedPosition, 0, 2);
            tableLayoutPanel.Controls.Add(comboBoxTextExportKurzLangtext, 0, 3);
            tableLayoutPanel.Controls.Add(comboBoxSchema, 0, 4);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 6;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Size = new Size(266, 149);
            tableLayoutPanel.TabIndex = 58;
            // comboBoxTextExportKurzLangtext
            comboBoxTextExportKurzLangtext.BackColor = SystemColors.Control;
            comboBoxTextExportKurzLangtext.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxTextExportKurzLangtext.HideArrowOnReadonly = true;
            comboBoxTextExportKurzLangtext.Location = new Point(4, 63);
            comboBoxTextExportKurzLangtext.Margin = new Padding(3, 3, 3, 3);
            comboBoxTextExportKurzLangtext.MaximumSize = new Size(0, 0);
            comboBoxTextExportKurzLangtext.Name = "comboBoxTextExportKurzLangtext";
            comboBoxTextExportKurzLangtext.ReadOnly = false;
            comboBoxTextExportKurzLangtext.Size = new Size(218, 23);
            comboBoxTextExportKurzLangtext.TabIndex = 56;
            // comboBoxSchema
            comboBoxSchema.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSchema.FormattingEnabled = true;
            comboBoxSchema.Location = new Point(4, 93);
            comboBoxSchema.Margin = new Padding(3, 3, 3, 3);
            comboBoxSchema.Name = "comboBoxSchema";
            comboBoxSchema.Size = new Size(218, 24);
            comboBoxSchema.TabIndex = 57;
            // LvGaebOptions
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(4, 3, 4, 3);
            Name = "LvGaebOptions";
            Size = new Size(266, 149);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
