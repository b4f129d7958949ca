/*
 * Lets the user view and set the tax rate of the positions held by a detail control, through a
 * button and a combo box. InitControl stores the data control and the detail control, and must
 * come before InitData, which fills the combo box from the configured taxes. SelectTaxComboBoxItem
 * shows the first position's tax. Picking an entry writes that tax id to the positions and raises
 * UpdatePosition. The _controlIsLoading flag keeps list filling and programmatic selection from
 * writing to positions.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using System;
using System.Linq;
using System.Windows.Forms;

namespace AVALibrary.Selectors {

    public partial class TaxSelector : AvaUserControl {

        private DataControl _dc;
        private LanbeVio.DataTypes.Project.ILvManagement _lvm;
        private General.IPosOptionsDetailControl _detailControl;

        /// <summary>
        /// Each entry is a formatted percentage, a percent sign, two spaces and the caption;
        /// filling, selecting and the change handler all rebuild this text and compare it exactly,
        /// so it must match in all three.
        /// </summary>
        private const string CbTaxFormat = "{0}%  {1}";
        private bool _controlIsLoading = false;

        public event EventHandler<EventArgsTyped<LanbeVio.DataTypes.Pos.PositionCollection>> UpdatePosition;

        public TaxSelector() {
            InitializeComponent();
            CaptureDesignerLayoutBaseline();
        }

        public void InitControl(DataControl dc, General.IPosOptionsDetailControl detailControl) {
            _dc = dc;
            _detailControl = detailControl;
            _controlIsLoading = false;
        }

        public void InitData(LanbeVio.DataTypes.Project.ILvManagement lvm) {
            _lvm = lvm;
            UpdateTaxComboBox(this, System.EventArgs.Empty);
        }

        private void buttonTax_Click(object sender, EventArgs e) {
            // A copy of the first position goes to the dialog; after OK its TaxId picks the combo
            // entry, and without positions an empty id is looked up instead.
            var pos = _detailControl.Positions.FirstOrDefault()?.Copy();
            var frm = new General.FormTaxRate(_dc, _lvm.Positions, ref _dc.Config.Taxes, pos);
            // Keeps the list current while the dialog edits taxes; the handler is removed once the
            // dialog closes.
            frm.UpdateTaxList += UpdateTaxComboBox;
            if (frm.ShowDialog() == DialogResult.OK) {
                // This selection runs without the loading flag, so the change handler may apply
                // the chosen tax to the positions.
                SelectTaxComboBoxItem(pos?.TaxId.ToString("0") ?? "");
            }
            frm.UpdateTaxList -= UpdateTaxComboBox;
        }

        public void SelectTaxComboBoxItem() {
            _controlIsLoading = true;
            try {
                SelectTaxComboBoxItem(_detailControl.Positions.FirstOrDefault()?.TaxId.ToString("0") ?? "");
            } finally {
                _controlIsLoading = false;
            }
        }

        /// <summary>
        /// An id not found in the configured taxes selects index 0; FindStringExact yields -1 for
        /// unmatched text, which clears the selection.
        /// </summary>
        private void SelectTaxComboBoxItem(string taxIndex) {
            var steuer = _dc.Config.Taxes.Contains(taxIndex) ? _dc.Config.Taxes[taxIndex] : null;
            if (steuer != null) {
                var prozent = ConvertUtils.DecimalToString(steuer.Value, Globals.NfpMengen, 2);
                comboBoxTax.SelectedIndex = comboBoxTax.FindStringExact(string.Format(CbTaxFormat, prozent, steuer.Caption));
            } else {
                comboBoxTax.SelectedIndex = 0;
            }
        }

        private void UpdateTaxComboBox(object sender, System.EventArgs e) {
            _controlIsLoading = true;
            // The selection is not restored after clearing.
            comboBoxTax.Items.Clear();
            foreach (var steuer in _dc.Config.Taxes) {
                var prozent = ConvertUtils.DecimalToString(steuer.Value, Globals.NfpMengen, 2);
                comboBoxTax.Items.Add(string.Format(CbTaxFormat, prozent, steuer.Caption));
            }
            _controlIsLoading = false;
        }

        private void comboBoxTax_SelectedIndexChanged(object sender, EventArgs e) {
            if (_controlIsLoading || _detailControl?.Positions == null) return;

            var error = new AvaError("LV-Position bearbeiten");
            if (!string.IsNullOrEmpty(comboBoxTax.Text)) {
                bool updated = false;
                foreach (var steuer in _dc.Config.Taxes) {
                    var prozent = ConvertUtils.DecimalToString(steuer.Value, Globals.NfpMengen, 2);
                    if (comboBoxTax.Text.Equals(string.Format(CbTaxFormat, prozent, steuer.Caption))) {
                        foreach (var pos in _detailControl.Positions) {
                            // Only positions whose Einheit is set and whose tax differs are
                            // changed; every update reports into the one shared error object.
                            if (LanbeVio.DataTypes.Pos.Attributes.EinheitClass.IsSet(pos.Einheit) && pos.TaxId != steuer.Id) {
                                pos.TaxId = steuer.Id;
                                LogicPos.UpdatePosition(_lvm, pos, LogicPos.UpdateProperty.TaxId, error, null);
                                updated = true;
                            }
                        }
                    }
                }
                // Raised once after the loop, and only if a position changed.
                if (updated) UpdatePosition?.Invoke(this, new EventArgsTyped<LanbeVio.DataTypes.Pos.PositionCollection>(_detailControl.Positions));
            }
            error.ShowReportWhenError(_dc, "Fehler beim Editieren der Steueranteile", true);
        }

    }

}
