/*
 * Shows the Excel export choices as checkboxes, loads them from an ExportParamsLv in SetForm and
 * writes them back in SaveForm. The base SetForm runs SetFormLayout and then
 * SetSettingSpecificStrings, so the layout and labels are ready before the checkbox values are
 * filled. The layout shows or hides the merged-groups row and derives HeightPixel from the visible
 * rows.
 */
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.Logics.Validator;

namespace AVALibrary.ExchangeUi.Options
{
    public partial class LvExcelOptions : AvaExportOptionsControl
    {
        /// <summary>
        /// Typed parameters for this form; SetFormLayout and SaveForm read it, so they rely on
        /// SetForm having received an ExportParamsLv.
        /// </summary>
        private ExportParamsLv _ep;

        public LvExcelOptions()
        {
            InitializeComponent();
            CaptureDesignerLayoutBaseline();
        }

        /// <summary>
        /// Sets the Form
        /// </summary>
        /// <param name="dc">AvaDataControl</param>
        /// <param name="ep">Export Parameters</param>
        public override void SetForm(LanbeVio.DataControl dc, ExportParams ep)
        {
            // Any other parameter type leaves the form untouched. _ep is set before base.SetForm
            // because the base calls the overridden SetFormLayout, which reads _ep.
            if (!(ep is ExportParamsLv epLv)) return;
            _ep = epLv;
            base.SetForm(dc, ep);

            // Runs after SetFormLayout has set Enabled and Visible, so a stored OgUnited only
            // checks the box when the option is shown and enabled.
            checkBoxOgsUnited.Checked = _ep.OgUnited && checkBoxOgsUnited.Enabled && checkBoxOgsUnited.Visible;
            checkBoxDeckblatt.Checked = _ep.ExcelExportDeckblatt;
            checkBoxExportLangtext.Checked = _ep.ExcelExportLangtext;
            checkBoxDeckblatt.Checked = _ep.ExcelExportDeckblatt;
            // Only Gaeb checks the box; SaveForm writes back Gaeb or Default, so any other
            // validator type becomes Default on save.
            checkBoxValidateA2063.Checked = _ep.ValType == ValidatorType.Gaeb;
            checkBoxLgSums.Checked = _ep.ExcelExportLgSums;
            checkBoxUlgSums.Checked = _ep.ExcelExportUlgSums;
            checkBoxRoundProducts2Digits.Checked = _ep.ExcelRoundToTwoDigits;
        }

        /// <summary>
        /// Stores the Form to AVA
        /// </summary>
        public override void SaveForm()
        {
            _ep.OgUnited = checkBoxOgsUnited.Checked;
            _ep.ExcelExportDeckblatt = checkBoxDeckblatt.Checked;
            _ep.ExcelExportLangtext = checkBoxExportLangtext.Checked;
            _ep.ValType = checkBoxValidateA2063.Checked ? ValidatorType.Gaeb : ValidatorType.Default;
            _ep.ExcelExportLgSums = checkBoxLgSums.Checked;
            _ep.ExcelExportUlgSums = checkBoxUlgSums.Checked;
            _ep.ExcelRoundToTwoDigits = checkBoxRoundProducts2Digits.Checked;
            // Not tied to a checkbox; taken from the current module on each save.
            _ep.RemoveUnusedPositions = (Dc.CurrentModule == LanbeVio.ProgramModule.DatenImport);
            _ep.NoStructureCheck = !checkBoxValidateA2063.Checked;
        }

        /// <summary>
        /// Sets the Settingspecific Strings (eg. BgLG -> LG)
        /// </summary>
        protected override void SetSettingSpecificStrings()
        {
            checkBoxOgsUnited.Text = string.Format(Properties.Resources.StructureUnited, VersionSpecific.OgPlural);
            checkBoxLgSums.Text = string.Format(Properties.Resources.Print_XxDashSums, VersionSpecific.Lg);
            checkBoxUlgSums.Text = string.Format(Properties.Resources.Print_XxDashSums, VersionSpecific.Ulg);
        }

        /// <summary>
        /// Sets the Form Layout for different values of AvaExportLv (for example for the options form, that has one instance of layout)
        /// </summary>
        protected override void SetFormLayout()
        {
            // At designer heights the absolute rows sum to 7 + 7×26 = 189 pixels; hiding row 1
            // sets it to 0, and GetVisibleLayoutHeight skips it, giving 163.
            SetOgZusammen(_ep.IsOgZusammenVisible());
            checkBoxOgsUnited.Enabled = _ep.IsOgZusammenAvailable(Dc);
            if (!checkBoxOgsUnited.Enabled)
                LanbeVio.UiControls.FormUtils.ShowTooltipOnDisabledControl(tableLayoutPanel, checkBoxOgsUnited, toolTip1, _ep.OgZusammenMessage);
            HeightPixel = GetVisibleLayoutHeight(tableLayoutPanel);
        }

        /// <summary>
        /// Sets OgZusammen CheckBox if it is at all possible in this File Format
        /// </summary>
        private void SetOgZusammen(bool set)
        {
            checkBoxOgsUnited.Visible = set;
            tableLayoutPanel.RowStyles[1].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, checkBoxOgsUnited) : 0;
        }
    }
}
