/*
 * Loads the print settings in `_dp` into the dialog's controls when the form loads, and writes
 * them back only when Okay is clicked, through `SaveForm`. The check-change handlers enable or
 * disable the dependent controls: the table overview checkbox gates the sum-line checkboxes, and
 * the graphic overview checkbox gates colour ranking and the reference-line button. Colour ranking
 * in turn decides whether the two threshold boxes are editable. The Skonto checkbox only displays
 * `_dp.SettingsEndZus.PrintSkonto` and is never saved from here.
 */
using System;
using System.Windows.Forms;

using LanbeVio.Config.Output;

namespace AVALibrary.PrintUi
{
    public partial class FormSpiegelSummenBlatt : LanbeVio.UiControls.AvaForm
    {
        /// <summary>
        /// Precondition: `dp` must be a `DruckParamsPositionSpiegel`, otherwise `_dp` is null and
        /// `SetForm` fails on its first access.
        /// </summary>
        private readonly DruckParamsPositionSpiegel _dp;
        public FormSpiegelSummenBlatt(LanbeVio.DataControl dc, DruckParams dp)
            : base(dc)
        {
            _dp = dp as DruckParamsPositionSpiegel;
            InitializeComponent();
            // The designer code creates no `components`, so a container is made here; handing it
            // to the `ToolTip` lets the existing `Dispose` override release the tooltip.
            components ??= new System.ComponentModel.Container();
            var skontoTip = new ToolTip(components);
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSpiegelSummenBlatt));
            checkBoxSkonto.AccessibleDescription = resources.GetString("SkontoExplanation");
            // Enabled so the box can receive the mouse and show its tooltip, while `AutoCheck`
            // false keeps clicks from toggling it.
            checkBoxSkonto.Enabled = true;
            checkBoxSkonto.AutoCheck = false;
            skontoTip.SetToolTip(checkBoxSkonto, checkBoxSkonto.AccessibleDescription);
        }

        private void FormSpiegelSummenBlatt_Load(object sender, EventArgs e)
        {
            SetForm();
            SetGroupDiscountCheckbox();
        }

        private void SetForm()
        {
            // Graphische Übersicht
            checkBoxOverviewGraphic.Checked = _dp.PrintOverviewGraphic;
            checkBoxColorsRanking.Checked = _dp.GraphPrintWeightedColoring;
            // Thresholds are stored as fractions and shown as percent, so 0.15 becomes 15;
            // `SaveForm` divides by 100 to reverse this.
            textBoxGraphYellow.DecimalValue = _dp.WeightedColoringYellow * 100;
            textBoxGraphRed.DecimalValue = _dp.WeightedColoringRed * 100;
            //Tablular Übersicht
            checkBoxOverviewTable.Checked = _dp.PrintOverviewTable;
            checkBoxOverviewAllVariante.Checked = _dp.PrintOverviewAllVarianten;
            checkBoxVariantenNotiz.Checked = _dp.PrintVariantenNotiz;
            checkBoxBieterNotiz.Checked = _dp.PrintBieterNotiz;
            //Summenblatt
            checkBoxSkonto.Checked = _dp.SettingsEndZus.PrintSkonto;
            checkBoxBruttosumme.Checked = _dp.PrintSummenBlattBruttosumme;
            checkBoxUmsatzsteuer.Checked = _dp.PrintSummenBlattUmsatzsteuer;
            checkBoxNettosumme.Checked = _dp.PrintSummenBlattNettosumme;
            checkBoxNachlassProzent.Checked = _dp.PrintSummenBlattNachlassProzent;
            checkBoxNachlass.Checked = _dp.PrintSummenBlattNachlass;
            checkBoxAngebotssumme.Checked = _dp.PrintSummenBlattAngebotssumme;

            // Setting `Checked` raises `CheckedChanged` only when the value changes, so the
            // handlers are called directly to sync enabled states for every starting value.
            checkBoxOverviewGraphic_CheckedChanged(null, null);
            // Must follow the previous call, because it reads `checkBoxColorsRanking.Enabled`,
            // which that call sets.
            checkBoxColorsRanking_CheckedEnabledChanged(null, null);
            
            // `SetGroupDiscountCheckbox` may disable this box afterwards, but its checked value is
            // kept and still saved.
            checkBoxUseTotalDiscount.Checked = _dp.PrintSummenblattUseTotalDiscount;
        }

        private void SaveForm()
        {
            // Graphische Übersicht
            _dp.PrintOverviewGraphic = checkBoxOverviewGraphic.Checked;
            _dp.GraphPrintWeightedColoring = checkBoxColorsRanking.Checked;
            _dp.WeightedColoringYellow = textBoxGraphYellow.DecimalValue / 100;
            _dp.WeightedColoringRed = textBoxGraphRed.DecimalValue / 100;
            //Tablular Übersicht
            _dp.PrintOverviewTable = checkBoxOverviewTable.Checked;
            _dp.PrintOverviewAllVarianten = checkBoxOverviewAllVariante.Checked;
            _dp.PrintVariantenNotiz = checkBoxVariantenNotiz.Checked;
            _dp.PrintBieterNotiz = checkBoxBieterNotiz.Checked;
            //Summenblatt
            _dp.PrintSummenBlattAngebotssumme = checkBoxAngebotssumme.Checked;
            _dp.PrintSummenBlattNachlass = checkBoxNachlass.Checked;
            _dp.PrintSummenBlattNachlassProzent = checkBoxNachlassProzent.Checked;
            _dp.PrintSummenBlattNettosumme = checkBoxNettosumme.Checked;
            _dp.PrintSummenBlattUmsatzsteuer = checkBoxUmsatzsteuer.Checked;
            _dp.PrintSummenBlattBruttosumme = checkBoxBruttosumme.Checked;

            _dp.PrintSummenblattUseTotalDiscount = checkBoxUseTotalDiscount.Checked;
        }

        private void checkBoxOverview_CheckedChanged(object sender, EventArgs e)
        {
            var check = checkBoxOverviewTable.Checked;
            checkBoxAngebotssumme.Enabled = check;
            checkBoxNachlass.Enabled = check;
            checkBoxNachlassProzent.Enabled = check;
            checkBoxNettosumme.Enabled = check;
            checkBoxUmsatzsteuer.Enabled = check;
            checkBoxBruttosumme.Enabled = check;
            // set skonto
            checkBoxSkonto.Checked = _dp.SettingsEndZus.PrintSkonto;
        }

        private void checkBoxOverviewGraphic_CheckedChanged(object sender, EventArgs e)
        {
            // Refreshes the table-dependent controls and the Skonto display as well.
            checkBoxOverview_CheckedChanged(sender, e);
            checkBoxColorsRanking.Enabled = buttonStatReferenzlinien.Enabled = checkBoxOverviewGraphic.Checked;
        }

        private void checkBoxColorsRanking_CheckedEnabledChanged(object sender, EventArgs e)
        {
            // The threshold boxes are editable only while colour ranking is both checked and
            // enabled.
            textBoxGraphRed.ReadOnly = textBoxGraphYellow.ReadOnly = !checkBoxColorsRanking.Checked || !checkBoxColorsRanking.Enabled;
        }

        private void SetGroupDiscountCheckbox()
        {
            // With no group discount in the project, the option stays disabled but keeps its
            // loaded value.
            checkBoxUseTotalDiscount.Enabled = Dc.Project.Spiegel.IsAnyGroupDiscountExisting;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            SaveForm();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ButtonStatReferenzlinien_Click(object sender, EventArgs e)
        {
            // The modal dialog receives the same `_dp` instance, so whatever it changes is shared
            // with this form.
            var frm = new FormSpiegelSummenblattReferenzlinien(Dc, _dp);
            frm.ShowDialog();
        }
    }
}
