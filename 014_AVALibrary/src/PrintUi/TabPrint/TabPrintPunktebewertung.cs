/*
 * Backs a print-options tab for point-based evaluation: SetForm copies a
 * DruckParamsPositionPunkteBewertung into the checkboxes, radio buttons and option sub-controls,
 * and SaveForm writes the controls back into the params object it is given. SaveForm reads _dc,
 * which only SetForm assigns, so SetForm must run first with matching params. In Vergabekriterien
 * mode SetForm removes both Auswertung group boxes, and ApplyCustomDpiLayout detects this through
 * their Parent and collapses those rows. The two "drucken" checkboxes enable or disable their
 * criteria groups, and the variant combo keeps CurrentVg in step with the selection.
 */
using LanbeVio;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using System;
using System.Windows.Forms;

namespace AVALibrary.PrintUi.TabPrint
{
    public partial class TabPrintPunktebewertung : AvaUserControl, IPrintOptionsInterface
    {
        /// <summary>
        /// True only while SetForm is filling the controls from the params.
        /// </summary>
        private bool _formIsLoading;

        public bool FormIsLoading { get => _formIsLoading; set => _formIsLoading = value; }

        /// <summary>
        /// Starts as the project's current Variantengruppe in SetForm and then follows the variant
        /// combo box.
        /// </summary>
        public Variantengruppe CurrentVg;
        private DataControl _dc;
        private DruckParamsPositionPunkteBewertung _dp;
        /// <summary>
        /// Must be set before SetForm, because SetForm reads it to decide whether the Auswertung
        /// groups are removed.
        /// </summary>
        public PunkteKriterienMode PrintMode;

        public TabPrintPunktebewertung()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the baseline is taken from the controls the
            // designer has built.
            CaptureDesignerLayoutBaseline();
        }

        protected override void ApplyCustomDpiLayout()
        {
            // The offsets are 158 and 162 while the Auswertung groups are still attached, and 0
            // once SetForm has removed them, which collapses their rows.
            int overviewEignungHeaderOffset = groupBoxAuswertungEignung.Parent != null ? 158 : 0;
            int overviewZuschlagHeaderOffset = groupBoxAuswertungZuschlag.Parent != null ? 162 : 0;

            // Heights are logical pixels; SetRows scales each one through DpiLayout.ScaleHeight.
            SetRows(tableLayoutPanelLeftCol, 54, 26, 26, 26);
            SetRows(tableLayoutPanelEignungAuswertung, 26, 50, 26, 26);
            SetRows(tableLayoutPanelZuschlagAuswertung, 30, 26, 50, 26);
            SetRows(tableLayoutPanelEignung, 26, 8, overviewEignungHeaderOffset);
            SetRows(tableLayoutPanelZuschlag, 26, 26, 8, overviewZuschlagHeaderOffset);
            SetRows(tableLayoutPanelRightCol, 107, 30);
            SetRows(tableLayoutPanelHeaderFooter, 78);
            // With both groups attached the middle row is max(34+158, 60+162)+30 = 252; with both
            // removed it is max(34, 60)+30 = 90. The trailing 0 is replaced just below.
            SetRows(tableLayoutPanelMain, 162, Math.Max(34 + overviewEignungHeaderOffset, 60 + overviewZuschlagHeaderOffset) + 30, 0);

            // The last row takes all remaining height, so the row SetRows made absolute is
            // switched back to percent.
            tableLayoutPanelMain.RowStyles[2].SizeType = SizeType.Percent;
            tableLayoutPanelMain.RowStyles[2].Height = 100F;
            // The designer's absolute widths of 205, 205 and 216 become three equal percentage
            // columns.
            foreach (ColumnStyle style in tableLayoutPanelMain.ColumnStyles)
            {
                style.SizeType = SizeType.Percent;
                style.Width = 33.333333F;
            }

            // AutoSize is turned off so these groups keep the fixed scaled row heights and don't
            // resize to their content.
            foreach (GroupBox group in new[] { groupBoxDocument, groupBoxEignung, groupBoxZuschlag, groupBoxAuswertungEignung, groupBoxAuswertungZuschlag })
            {
                group.AutoSize = false;
            }

            foreach (GroupBox headerGroup in new[] { groupBoxEignungOverviewHeader, groupBoxZuschlagOverviewHeader })
            {
                // Each header group fills its cell, and its radio buttons move to a scaled 20
                // pixels from the top, below the caption.
                Control headerControl = headerGroup;
                headerControl.Dock = DockStyle.Fill;
                foreach (Control child in headerControl.Controls)
                {
                    child.Top = DpiLayout.ScaleHeight(20);
                }
            }

            // Clearing the sizes removes the designer's fixed 21-pixel height and its 200-pixel
            // width cap, so the combo can fill its cell.
            comboBoxVariante.Dock = DockStyle.Fill;
            comboBoxVariante.MinimumSize = System.Drawing.Size.Empty;
            comboBoxVariante.MaximumSize = System.Drawing.Size.Empty;
        }

        /// <summary>
        /// Sets RowCount to the number of heights and trims surplus RowStyles;
        /// tableLayoutPanelRightCol, for example, has 3 styles and gets 2 heights. It never adds
        /// styles, so each table must already have at least as many styles as heights.
        /// </summary>
        private void SetRows(TableLayoutPanel table, params int[] heights)
        {
            table.AutoSize = false;
            table.RowCount = heights.Length;
            while (table.RowStyles.Count > heights.Length)
            {
                table.RowStyles.RemoveAt(table.RowStyles.Count - 1);
            }

            for (int i = 0; i < heights.Length; i++)
            {
                table.RowStyles[i].SizeType = SizeType.Absolute;
                table.RowStyles[i].Height = DpiLayout.ScaleHeight(heights[i]);
            }
        }

        public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
        {
            // On a params object of another type, a warning is raised and the controls stay
            // unchanged.
            _dp = dp as DruckParamsPositionPunkteBewertung;
            if (_dp == null)
            {
                ae.OnError("Tab Print", ErrorType.Warning, Properties.Resources.Params_WrongParamLoaded);
                return;
            }

            _dc = dc;
            // The removal is never undone, so the mode must not change between SetForm calls.
            if (PrintMode == PunkteKriterienMode.Vergabekriterien)
            {
                tableLayoutPanelEignung.Controls.Remove(groupBoxAuswertungEignung);
                tableLayoutPanelZuschlag.Controls.Remove(groupBoxAuswertungZuschlag);
            }
            CurrentVg = _dc.Project.CurrentVariantengruppe;

            FormIsLoading = true;

            printOptionDeckblatt.SetControl(_dp);

            //Document Componetns
            checkBoxEignung.Checked = _dp.PrintEignungskriterien;
            // Setting Checked raises CheckedChanged when the value differs from the designer
            // default, so the group's Enabled state follows the loaded value.
            checkBoxZuschlag.Checked = _dp.PrintZuschlagskriterien;
            checkBoxZuschlagskriterienValueTable.Checked = _dp.PrintZuschlagskriterienValueTable;
            checkBoxSchlusstext.Checked = _dp.PrintSchlusstext;

            checkBoxEignungOverview.Checked = _dp.PrintOverviewEignung;
            // Any value other than Number or Name keeps the designer default, which is Nummer.
            switch (_dp.PrintOverviewEignungHeaderMode)
            {
                case ColHeaderMode.Number:
                    radioButtonEignungHeaderNumber.Checked = true;
                    break;
                case ColHeaderMode.Name:
                    radioButtonEignungHeaderName.Checked = true;
                    break;
            }

            checkBoxOverviewEignungSum.Checked = _dp.PrintOverviewEignungSumCol;
            checkBoxEignungDetail.Checked = _dp.PrintDetailEignung;
            checkBoxLangtextEignung.Checked = _dp.PrintEignungskriterienLangtext;
            //binding Combobox
            comboBoxVariante.InitializeComboBox(Variantengruppe.GetVariantenItems(_dc.Project, VarType.All, true, false), false, CurrentVg);
            comboBoxVariante.ValueChanged += ComboBoxVarianteOnValueChanged;

            checkBoxZuschlagOverview.Checked = _dp.PrintOverviewZuschlag;
            switch (_dp.PrintOverviewZuschlagHeaderMode)
            {
                case ColHeaderMode.Number:
                    radioButtonZuschlagHeaderNumber.Checked = true;
                    break;
                case ColHeaderMode.Name:
                    radioButtonZuschlagHeaderName.Checked = true;
                    break;
            }

            checkBoxZuschlagDetail.Checked = _dp.PrintDetailZuschlag;
            checkBoxLangtextZuschlag.Checked = _dp.PrintZuschlagskriterienLangtext;
            //Header and Footer
            printOptionDate.SetForm(_dp);

            FormIsLoading = false;
            // The layout runs last, after the Vergabekriterien removal, so the row offsets see the
            // current Parent of each group.
            ApplyCustomDpiLayout();
        }

        public void SaveForm(DruckParams dp, AvaError ae)
        {
            // On a type mismatch nothing is written, and a warning is raised.
            _dp = dp as DruckParamsPositionPunkteBewertung;
            if (_dp == null)
            {
                ae.OnError("Tab Print", ErrorType.Warning, Properties.Resources.Params_WrongParamLoaded);
                return;
            }

            printOptionDeckblatt.SaveControl(_dp);
            //Document comonents
            _dp.PrintEignungskriterien = checkBoxEignung.Checked;
            _dp.PrintZuschlagskriterien = checkBoxZuschlag.Checked;
            _dp.PrintZuschlagskriterienValueTable = checkBoxZuschlagskriterienValueTable.Checked;
            _dp.PrintSchlusstext = checkBoxSchlusstext.Checked;
            //Overview Eignung
            _dp.PrintOverviewEignung = checkBoxEignungOverview.Checked;
            // The two radio buttons share a group box and exclude each other; if neither is
            // checked, the previous mode stays.
            if (radioButtonEignungHeaderNumber.Checked)
            {
                _dp.PrintOverviewEignungHeaderMode = ColHeaderMode.Number;
            }
            else if (radioButtonEignungHeaderName.Checked)
            {
                _dp.PrintOverviewEignungHeaderMode = ColHeaderMode.Name;
            }

            _dp.PrintOverviewEignungSumCol = checkBoxOverviewEignungSum.Checked;
            _dp.PrintDetailEignung = checkBoxEignungDetail.Checked;
            _dp.PrintEignungskriterienLangtext = checkBoxLangtextEignung.Checked;

            //Overview Zuschlag
            _dp.PrintOverviewZuschlag = checkBoxZuschlagOverview.Checked;
            if (radioButtonZuschlagHeaderNumber.Checked)
            {
                _dp.PrintOverviewZuschlagHeaderMode = ColHeaderMode.Number;
            }
            else if (radioButtonZuschlagHeaderName.Checked)
            {
                _dp.PrintOverviewZuschlagHeaderMode = ColHeaderMode.Name;
            }

            _dp.PrintDetailZuschlag = checkBoxZuschlagDetail.Checked;
            _dp.PrintZuschlagskriterienLangtext = checkBoxLangtextZuschlag.Checked;
            //Header and Footer
            printOptionDate.SaveForm(_dp);
            // The print form of the configured currency is used, with a fallback to _dp.Currency
            // when it is null or empty.
            _dp.CurrencyPrint = LocalizationManager.GetCurrencyById(_dc.Config.Currency).PrintAppearance;
            if (string.IsNullOrEmpty(_dp.CurrencyPrint))
            {
                _dp.CurrencyPrint = _dp.Currency;
            }
        }

        /// <summary>
        /// Disabling the whole group locks its sub-options, but SaveForm still writes their values.
        /// </summary>
        private void checkBoxEignung_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxEignung.Enabled = checkBoxEignung.Checked;
        }

        private void checkBoxZuschlag_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxZuschlag.Enabled = checkBoxZuschlag.Checked;
            // The value-table checkbox sits inside groupBoxZuschlag and is also toggled directly
            // here.
            checkBoxZuschlagskriterienValueTable.Enabled = checkBoxZuschlag.Checked;
        }

        private void ComboBoxVarianteOnValueChanged(object sender, LanbeVio.EventArgsTyped<Variantengruppe> e)
        {
            // Only the field is updated; SaveForm does not write CurrentVg into the params.
            CurrentVg = e.Value;
        }
    }
}
