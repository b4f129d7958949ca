/*
 * Lets the user raise or lower the quantities of positions that have a unit by a percentage. The
 * positions are chosen by the radio buttons in the group box and by the piece-count checkbox. On
 * load, the list box is filled once with every position that has a unit set. SetPosition then
 * selects the positions that match the current choice, and it runs again whenever the radio
 * buttons or the special-evaluation filter change. Okay multiplies the unrounded quantity of each
 * matching position by (1 + percent/100) and stores the result as the input quantity for the
 * current variant group.
 */
using System.ComponentModel;
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.UiControls;
using static LanbeVio.UiControls.FormUtils;

namespace AVAUI.Spiegel {
   public partial class FormSpiegelVarianteMengen : AvaForm {
      private readonly Variantengruppe _currentVg;

      readonly SortedDictionary<string, FormSpiegelVarianteData> _data;
      /// <summary>
      /// Holds only the entries whose unit is set and is used solely to fill the list box, while
      /// filtering runs over all of _data.
      /// </summary>
      private readonly List<FormSpiegelVarianteData> _einheitPositions;
      /// <summary>
      /// This object is passed to FormSpiegelVarianteFilter for editing, and the special-evaluation
      /// branch reads positions from it.
      /// </summary>
      private readonly SettingsSpiegelFilter _filter;

      public FormSpiegelVarianteMengen(DataControl dc, SortedDictionary<string, FormSpiegelVarianteData> currentDataSet, Variantengruppe vg) : base(dc, "WsFormSpiegelVariantenMengen", "340", false) {
         _data = currentDataSet;
         _filter = new();
         _currentVg = vg;
         InitializeComponent();
         radioButtonSonderauswertung.Text = new ComponentResourceManager(typeof(FormSpiegelVarianteMengen)).GetString("SpecialEvaluation");
         _einheitPositions = [];
         foreach (var d in currentDataSet) {
            if (d.Value.Einheit.IsSet())
               _einheitPositions.Add(d.Value);
         }
      }

      private void FormSpiegelVarianteMengen_Load(object sender, EventArgs e) {
         textBoxPercentualChange.Focus();
         InitListBoxPosition();
         SetPosition();
      }

      private void buttonOkay_Click(object sender, EventArgs e) {
         DialogResult = DialogResult.OK;
         // A zero percentage would leave every quantity unchanged, so the dialog closes with OK
         // without touching any data.
         if (textBoxPercentualChange.DecimalValue == decimal.Zero) {
            Close();
            return;
         }
         
         foreach (var v in GetCurrentFilteredData()) {
            // Example: a summed quantity of 50 at 20.00 % becomes 50 × 1.2 = 60, and at -10 % it
            // becomes 45.
            var neuMenge = v.Menge.GetSumNotRounded(new MengenSelectParams(null)) * (decimal.One + textBoxPercentualChange.DecimalValue / 100);
            v.Menge.SetMenge(MType.Input, neuMenge, _currentVg, null);
         }
   
         var abrkritName = "";
         // The text of the first checked radio button names the chosen set in the message; it
         // stays empty if none is checked.
         foreach (var c in groupBox1.Controls) {
            if (c is not RadioButton { Checked: true } rb) continue;
            abrkritName = rb.Text;
            break;
         }
         Close();
         ShowMessageBoxInformation($"{abrkritName}: Mengen um {textBoxPercentualChange.Text}% {(textBoxPercentualChange.DecimalValue > decimal.Zero ? "aufgeschlagen" : "abgemindert")}!");
      }

      private void radioButtonSonderauswertung_CheckedChanged(object sender, EventArgs e) {
         // Each radio button fires on both checking and unchecking, so only the newly checked one
         // re-runs the selection.
         if (sender is not RadioButton {Checked: true}) {
            return;
         }
         buttonFilter.Enabled = radioButtonSonderauswertung.Checked;
         SetPosition();
      }

      private List<FormSpiegelVarianteData> GetCurrentFilteredData() {
         var filterPositions = _filter.GetFilteredPositions(Dc, new AvaError("silent"));
         // The unit must be set and must not be None, and Stk units pass only while the checkbox
         // is ticked. Each checked radio button adds its own condition, and all-positions adds
         // none.
         return _data.Values.Where(svd => svd.Einheit.IsSet() && svd.Einheit.ToEinheitTyp() != EinheitTyp.None &&
                                          (checkBoxStk.Checked || svd.Einheit.ToEinheitTyp() != EinheitTyp.Stk) &&
                                          (!radioButtonActivePositions.Checked || svd.AktivSpiegel.GetValueOrDefault()) &&
                                          (!radioButtonWesentlich.Checked || svd.Wesentlich) &&
                                          (!radioButtonSonderauswertung.Checked || filterPositions.Contains(svd.PosIndex))).ToList();
      }

      private void InitListBoxPosition() {
         listBoxPosition.BeginUpdate();
         listBoxPosition.Items.Clear();
         foreach (var data in _einheitPositions)
            listBoxPosition.Items.Add(data);
         listBoxPosition.EndUpdate();
      }

      private void SetPosition() {
         listBoxPosition.BeginUpdate();
         listBoxPosition.ClearSelected();
         // An empty list has nothing to select, but EndUpdate must still balance BeginUpdate.
         if (listBoxPosition.Items.Count == 0) {
            listBoxPosition.EndUpdate();
            return;
         }

         // The selection mirrors exactly the positions that Okay will change.
         foreach (var data in GetCurrentFilteredData())
            listBoxPosition.SelectedItems.Add(data);
         listBoxPosition.EndUpdate();
      }

      private void buttonFilter_Click(object sender, EventArgs e) {
         // Selection is refreshed whatever the dialog returns, since it may have edited _filter.
         new FormSpiegelVarianteFilter(Dc, _filter).ShowDialog();
         SetPosition();
      }
   }
}
