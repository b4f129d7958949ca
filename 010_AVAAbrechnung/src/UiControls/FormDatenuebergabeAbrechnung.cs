/*
 * Shows a dialog where the user picks a bidder, a variant, a price-basis date, a start date and
 * whether upper groups are combined, then builds new billing data from the project's LV data and
 * publishes it. On load, the combo boxes are filled and the selections they return are kept in
 * fields, and the two change handlers keep those fields current. On Okay, after the user confirms,
 * the variant becomes the project's current one and the LV data is converted. A first Az is then
 * created and added, the bidder's Skonto data is set on the config, and the result is stored in
 * Dc.AbreData before AbrechnungsDataUpdated fires.
 */
namespace AVAAbrechnung.UiControls
{
    using System;
    using System.Windows.Forms;

    using LanbeVio;
    using LanbeVio.DataTypes;
    using LanbeVio.DataTypes.Abre;
    using LanbeVio.DataTypes.Error;
    using LanbeVio.DataTypes.Pos.Attributes;
    using LanbeVio.DataTypes.Pos.Structure;
    using LanbeVio.DataTypes.Project;
    using LanbeVio.DataTypes.Project.Enums;
    using LanbeVio.DataTypes.Project.Spiegel;
    using LanbeVio.UiControls;

    using AVALibrary.Selectors;

    using Properties;

    public partial class FormDatenuebergabeAbrechnung : AvaForm
    {
        private readonly bool _fromSpiegel;
        private readonly AvaError _ae;

        private BieterClass _selectedBieter;
        private Variantengruppe _selectedVariante;

        private AbreProjectData _abreData;

        public event EventHandler AbrechnungsDataUpdated;

        public FormDatenuebergabeAbrechnung(DataControl dc, AvaError ae, bool fromSpiegel) : base(dc, "690")
        {
            _fromSpiegel = fromSpiegel;
            _ae = ae;
            InitializeComponent();
        }

        private void FormDatenuebergabeAbrechnung_Load(object sender, EventArgs e)
        {
            //Obergruppen zusammengefasst
            checkBoxOgsUnited.Visible = Dc.Project.Obergruppen.Count > 0;
            // The check runs with its own new AvaError rather than _ae, so a failed check only
            // disables the box and never marks the caller's error object.
            checkBoxOgsUnited.Enabled = Dc.Project.ValidateOgZusammenfassen(Dc, null, new AvaError("silent"));

            //Bieter
            _selectedBieter = comboBoxSpiegelBieter.InitializeComboBox(Dc.Project, _fromSpiegel);

            //Varianten
            _selectedVariante = comboBoxVariante.InitializeComboBox(Variantengruppe.GetVariantenItems(Dc.Project, VarType.AbrechnungColumns, true, false), false, Dc.Project.CurrentVariantengruppe);
            // The handler is attached only after InitializeComboBox's returned selection has been
            // stored, so the field starts from that return value.
            comboBoxVariante.ValueChanged += ComboBoxVarianteOnValueChanged;

            //Preisbasis
            dateTimePickerPreisbasis.Value = Dc.Project.Kenndaten.PreisbasisDate.ToDateTime();

            //Startdatum
            dateTimePickerStartDate.Value = DateTime.Now;
        }

        private void buttonOkay_Click(object sender, EventArgs e)
        {
            var preisDate = new AvaDateTime(dateTimePickerPreisbasis.Value);
            var startDate = new AvaDateTime(dateTimePickerStartDate.Value);
            // A box that is checked but disabled counts as not combined, so a failed validation on
            // load cannot be bypassed by the box's checked state.
            var ogsUnited = checkBoxOgsUnited.Checked && checkBoxOgsUnited.Enabled;

            // Cancel returns before any project, config or Dc state changes. A null variant is
            // shown with the normal-execution text, but _selectedBieter must be set because its
            // Name is read.
            if (AvaMessageBox.Show(string.Format(Resources.FormDatenuebergabeAbrechnung_ConfirmParameterAbrechnungVarXBieterY, Norm.A2063.FullDisplay, _selectedVariante == null ? Resources.Varianten_Normalausfuehrung : _selectedVariante.Nummer, _selectedBieter.Name, ogsUnited ? string.Format(Resources.StructureUnited, VersionSpecific.OgPlural) : ""), ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel) return;

            Dc.Project.CurrentVariantengruppe = _selectedVariante;

            _abreData = new AbreProjectData();

            //Ava-Lv-Daten zusammensetzen
            //-> Projekt-LvData
            var lvData = new LvProjectData(Dc.Project, true)
            {
                LocalBieter = _selectedBieter
            };

            //-> Lv-Daten
            _abreData = AbreDataLvDataAdapter.LvDataToAbreData(lvData, Dc.Config, preisDate, null, _selectedVariante, ogsUnited, _ae);

            //Ersten Az erzeugen
            var firstAz = AzSelector.CreateNextAz(Dc, _abreData, startDate, preisDate);
            // CreateNextAz is given _abreData before this Az is added to its AzCol.
            _abreData.AzCol.Add(firstAz);

            //Sondervereinbarung überschreiben -> GetSkonto overriden, entspricht der Sondervereinbarung, Beachte! Feld kann temporär gesetzt werden (ByAz...)
            Dc.Config.Srs.SetSkonto(new SkontoAbre(lvData.LocalBieter.SkontoData));

            // The data is marked dirty and assigned to Dc before the event fires, so subscribers
            // see the new data.
            _abreData.IsDirty = true;
            Dc.AbreData = _abreData;
            AbrechnungsDataUpdated?.Invoke(this, EventArgs.Empty);

            // The data and event are already published even when _ae reports a failure; only the
            // dialog result differs.
            if (_ae.IsSuccessful()) DialogResult = DialogResult.OK;

            Close();
        }

        private void comboBoxSpiegelBieter_SelectedBieterChanged(object sender, EventArgsTyped<BieterClass> e)
        {
            _selectedBieter = e.Value;
        }

        private void ComboBoxVarianteOnValueChanged(object sender, EventArgsTyped<Variantengruppe> e)
        {
            _selectedVariante = e.Value;
        }
    }
}
