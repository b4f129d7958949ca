/*
 * Shows a cost evaluation of a calculation in four grids (Zuschläge, Leistungsgruppen,
 * Betriebsmittel, Stunden), all filled from one shared CalcAuswertung object. Load builds that
 * object from the calculation data, the group selector's position and the Eventualpositionen
 * checkbox, then for each grid first defines its columns and then fills its rows. Changing the
 * group selection or the checkbox rebuilds the same object and refills all four grids, while
 * changing the type combo refills only the Betriebsmittel grid through a type filter. Each fill
 * clears its table, adds one row per entry sorted by an index, and appends a Summe row.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Kalkulation.Auswertung;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Selectors;
using System.Data;
using System.Linq;

namespace AVAKalkulation.Auswertung {
    public partial class FormCalcAuswertung : AvaForm {
        /// <summary>
        /// Calculation data supplied by the caller; every InitData call reads from it, and the
        /// print dialog receives it unchanged.
        /// </summary>
        private readonly KalkulationData _kData;
        /// <summary>
        /// Evaluation result that every grid reads from. It is null until FormCalcAuswertung_Load
        /// creates it, so the fill methods and LeistungsgruppenContentUpdated rely on Load having
        /// run first; later rebuilds call InitData on this same instance instead of replacing it.
        /// </summary>
        private CalcAuswertung _caData;

        public FormCalcAuswertung(LanbeVio.DataControl dc, KalkulationData kData) : base(dc, null, false) {
            this._kData = kData;
            this.InitializeComponent();
            // The Geräte tab built by InitializeComponent is taken out right after construction,
            // so the tab control shows four pages and the Excel export below has no branch for it.
            this.tabControl.TabPages.Remove(this.tabPageGeraete);
        }

        protected override void ApplyCustomDpiLayout() {
            base.ApplyCustomDpiLayout();
            // Replaces the fixed tab header size from InitializeComponent (120 x 27, with fixed
            // size mode) by the DPI baseline size; an empty size from the helper leaves the
            // designer value in place.
            var tabItemSize = base.DpiLayout.GetTabItemBaselineSize(this.tabControl);
            if (tabItemSize != System.Drawing.Size.Empty) {
                this.tabControl.ItemSize = tabItemSize;
            }
        }
        /// <summary>
        /// Order matters here: _caData must exist before any grid is filled, each grid's columns
        /// must be defined before rows are written by column name, and the combo handler is
        /// attached only after the combo and its grid are ready.
        /// </summary>
        private void FormCalcAuswertung_Load(object sender, System.EventArgs e) {
            var error = new AvaError("Kalkulation Auswertung");
            this._caData = new CalcAuswertung();
            // groupSelector.InitControl has not run yet at this point (it is the last step of
            // Load), so the position passed is whatever the selector holds before initialization;
            // the "as" cast yields null when it is not a PositionsIndexClass.
            this._caData.InitData(this.Dc, this.Dc.Project, this._kData, this.groupSelector.SelectedPos as PositionsIndexClass, this.checkBoxEvnetualPositionen.Checked, error);
            // Errors collected during InitData are reported after the computation; the grids below
            // are filled whether or not a report was shown.
            error.ShowReportWhenError(this.Dc, "Fehler beim Auswerten der Kalkulation!", true);

            this.InitDataGridViewZuschlaege();
            // Runs before comboBoxBmType is initialized a few lines further down, so the Summe-row
            // decision inside it sees the combo's value from before InitializeComboBox.
            this.SetDataGridViewZuschlaege();

            this.InitDataGridViewLeistungsgruppen();
            this.SetDataGridViewLeistungsgruppen();

            // Starts the type filter at BmType.Keine, which TypeFilterFits treats as letting every
            // type through.
            this.comboBoxBmType.InitializeComboBox(BmType.Keine, true);
            this.InitDataGridViewBetriebsmittel();
            this.SetDataGridViewBetriebsmittel();
            this.comboBoxBmType.ValueChanged += this.ComboBoxBmType_SelectedValueChanged;

            this.InitDataGridViewStunden();
            this.SetDataGridViewStunden();

            // Initialized only after _caData exists; its SelectedPosChanged event is wired to
            // LeistungsgruppenContentUpdated, which calls InitData on _caData and therefore needs
            // it non-null.
            this.groupSelector.InitControl(this.Dc.Project, GroupSelector.Mode.Pos, false, false);
        }
        /// <summary>
        /// Only the Betriebsmittel grid is refilled on a type change; the Zuschläge grid, whose
        /// Summe row also depends on this combo, keeps its rows until the next
        /// LeistungsgruppenContentUpdated.
        /// </summary>
        private void ComboBoxBmType_SelectedValueChanged(object sender, System.EventArgs e) {
            this.SetDataGridViewBetriebsmittel();
        }
        private void InitDataGridViewZuschlaege() {
            this.dataGridViewZuschlaege.ResetSettings();
            this.dataGridViewZuschlaege.InitDataTable(this.Dc.ConfigPrg.UiP);
            // The names given to InitDataColumns are the keys used by SetColumn/SetColumnNumber
            // below and by SetDataGridViewZuschlaege when writing rows, so renaming a column means
            // changing all three places.
            this.dataGridViewZuschlaege.InitDataColumns([DataGridColumnExtensions.AsDecimal("Index"), "Bezeichnung", DataGridColumnExtensions.AsDecimal("Zuschlag%"), DataGridColumnExtensions.AsDecimal("Kosten-Basis"), DataGridColumnExtensions.AsDecimal("Zuschlag"), DataGridColumnExtensions.AsDecimal("Anteil%"), DataGridColumnExtensions.AsDecimal("Preis")]);

            this.dataGridViewZuschlaege.SetColumnNumber("Index", "Nr", AvaDataType.Int, 4, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            this.dataGridViewZuschlaege.SetColumn("Bezeichnung", "Bezeichnung", AvaDataType.String, 120, true);
            this.dataGridViewZuschlaege.SetColumnNumber("Zuschlag%", "Zuschlag %", AvaDataType.Percent, 6, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            this.dataGridViewZuschlaege.SetColumnNumber("Kosten-Basis", "Kosten-Basis", AvaDataType.Decimal, 15, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            this.dataGridViewZuschlaege.SetColumnNumber("Zuschlag", "Zuschlag", AvaDataType.Decimal, 15, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            this.dataGridViewZuschlaege.SetColumnNumber("Anteil%", "Anteil %", AvaDataType.Percent, 8, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            this.dataGridViewZuschlaege.SetColumnNumber("Preis", "Preis", AvaDataType.Decimal, 15, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
        }
        /// <summary>
        /// Rebuilds the table from scratch on every call: rows are cleared first, so repeated calls
        /// from LeistungsgruppenContentUpdated replace the content instead of appending.
        /// BeginLoadData/EndLoadData suspend notifications, index maintenance and constraint checks
        /// while the rows are added.
        /// </summary>
        private void SetDataGridViewZuschlaege() {
            this.dataGridViewZuschlaege.DataTable.Rows.Clear();

            this.dataGridViewZuschlaege.DataTable.BeginLoadData();
            // Rows are ordered by Id; the Bezeichnung column is filled from K2Index.
            foreach (var zz in this._caData.ZuschlagZusammenstellung.OrderBy(z => z.Id)) {
                DataRow row = this.dataGridViewZuschlaege.DataTable.NewRow();
                row["Index"] = zz.Id;
                row["Bezeichnung"] = zz.K2Index;
                row["Zuschlag%"] = zz.ZuschlagPercent;
                row["Kosten-Basis"] = zz.Kostenbasis;
                row["Zuschlag"] = zz.Zuschlag;
                row["Anteil%"] = zz.Anteil;
                row["Preis"] = zz.Preis;
                this.dataGridViewZuschlaege.DataTable.Rows.Add(row);
            }
            // The Summe row is added only while the Betriebsmittel combo holds BmType.Keine; with
            // any type selected this grid shows the entry rows alone. Anteil% is fixed at 100,
            // while Index and Zuschlag% stay empty.
            if (this.comboBoxBmType.Value == BmType.Keine) {   //Summenzeile
                DataRow sumRow = this.dataGridViewZuschlaege.DataTable.NewRow();
                sumRow["Bezeichnung"] = "Summe";
                sumRow["Kosten-Basis"] = this._caData.ZuschlagZusammenstellung.SumKosten;
                sumRow["Zuschlag"] = this._caData.ZuschlagZusammenstellung.SumZuschlag;
                sumRow["Anteil%"] = 100;
                sumRow["Preis"] = this._caData.ZuschlagZusammenstellung.SumPreis;
                this.dataGridViewZuschlaege.DataTable.Rows.Add(sumRow);
            }
            this.dataGridViewZuschlaege.DataTable.EndLoadData();
            // Called after EndLoadData so the formatting covers the complete set of rows,
            // including the Summe row.
            this.dataGridViewZuschlaege.PerformFormat();
        }

        private void InitDataGridViewLeistungsgruppen() {
            this.dataGridViewLeistungsgruppen.ResetSettings();
            this.dataGridViewLeistungsgruppen.InitDataTable(this.Dc.ConfigPrg.UiP);
            this.dataGridViewLeistungsgruppen.InitDataColumns([DataGridColumnExtensions.AsDecimal("Index"), "Bezeichnung", DataGridColumnExtensions.AsDecimal("Kosten"), DataGridColumnExtensions.AsDecimal("Kosten%"), DataGridColumnExtensions.AsDecimal("Preis"), DataGridColumnExtensions.AsDecimal("Zuschlag"), DataGridColumnExtensions.AsDecimal("Zuschlag%"), DataGridColumnExtensions.AsDecimal("Stunden")]);

            this.dataGridViewLeistungsgruppen.SetColumnNumber("Index", "Nr", AvaDataType.Int, 4, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            this.dataGridViewLeistungsgruppen.SetColumn("Bezeichnung", "Bezeichnung", AvaDataType.String, 120, true);
            this.dataGridViewLeistungsgruppen.SetColumnNumber("Kosten", "Kosten", AvaDataType.Decimal, 15, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            this.dataGridViewLeistungsgruppen.SetColumnNumber("Kosten%", "Kosten %", AvaDataType.Percent, 6, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            this.dataGridViewLeistungsgruppen.SetColumnNumber("Preis", "Preis", AvaDataType.Decimal, 15, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            this.dataGridViewLeistungsgruppen.SetColumnNumber("Zuschlag", "Zuschlag", AvaDataType.Decimal, 15, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            this.dataGridViewLeistungsgruppen.SetColumnNumber("Zuschlag%", "Zuschlag %", AvaDataType.Percent, 8, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            // Stunden uses AvaDataType.Double, unlike the money columns, which use Decimal.
            this.dataGridViewLeistungsgruppen.SetColumnNumber("Stunden", "Stunden", AvaDataType.Double, 15, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
        }
        private void SetDataGridViewLeistungsgruppen() {
            this.dataGridViewLeistungsgruppen.DataTable.Rows.Clear();

            this.dataGridViewLeistungsgruppen.DataTable.BeginLoadData();
            // Rows are ordered by LgIndex; Kosten% and Zuschlag% come precomputed from each entry
            // rather than being derived here.
            foreach (var zz in this._caData.KostenByLg.OrderBy(l => l.LgIndex)) {
                DataRow row = this.dataGridViewLeistungsgruppen.DataTable.NewRow();
                row["Index"] = zz.LgIndex;
                row["Bezeichnung"] = zz.Bezeichnung;
                row["Kosten"] = zz.LgKosten;
                row["Preis"] = zz.LgPreis;
                row["Zuschlag"] = zz.Zuschlag;
                row["Kosten%"] = zz.LgKostenPercent;
                row["Zuschlag%"] = zz.ZuschlagPercent;
                row["Stunden"] = zz.LgStunden;
                this.dataGridViewLeistungsgruppen.DataTable.Rows.Add(row);
            }
            //Summenzeile hinzufügen
            DataRow sumRow = this.dataGridViewLeistungsgruppen.DataTable.NewRow();
            // This Summe row is always added, independent of any filter; Kosten% is fixed at 100,
            // while Index and Zuschlag% stay empty because only the totals from KostenByLg are
            // written.
            sumRow["Bezeichnung"] = "Summe";
            sumRow["Kosten"] = this._caData.KostenByLg.SumLgKosten;
            sumRow["Preis"] = this._caData.KostenByLg.SumLgPreis;
            sumRow["Zuschlag"] = this._caData.KostenByLg.SumZuschlag;
            sumRow["Kosten%"] = 100;
            sumRow["Stunden"] = this._caData.KostenByLg.SumStunden;
            this.dataGridViewLeistungsgruppen.DataTable.Rows.Add(sumRow);
            this.dataGridViewLeistungsgruppen.DataTable.EndLoadData();
            this.dataGridViewLeistungsgruppen.PerformFormat();
        }

        private void InitDataGridViewBetriebsmittel() {
            this.dataGridViewBm.ResetSettings();
            this.dataGridViewBm.InitDataTable(this.Dc.ConfigPrg.UiP);
            // Index and Type are filled for every row but hidden below; Name is the visible
            // identifier, shown under the header Nr.
            this.dataGridViewBm.InitDataColumns(["Name", "Index", "Type", "Bezeichnung", "Einheit", DataGridColumnExtensions.AsDecimal("Kosten"), DataGridColumnExtensions.AsDecimal("Kosten%"), DataGridColumnExtensions.AsDecimal("Preis"), DataGridColumnExtensions.AsDecimal("Zuschlag"), DataGridColumnExtensions.AsDecimal("Zuschlag%"), DataGridColumnExtensions.AsDecimal("Menge")]);

            this.dataGridViewBm.SetColumn("Name", "Nr", AvaDataType.String, 60, true);
            this.dataGridViewBm.SetHiddenColumn("Index");
            this.dataGridViewBm.SetHiddenColumn("Type");
            this.dataGridViewBm.SetColumn("Bezeichnung", "Bezeichnung", AvaDataType.String, 150, true);
            this.dataGridViewBm.SetColumn("Einheit", "Einheit", AvaDataType.String, 40, true);
            this.dataGridViewBm.SetColumnNumber("Kosten", "Kosten", AvaDataType.Decimal, 15, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            this.dataGridViewBm.SetColumnNumber("Kosten%", "Kosten %", AvaDataType.Percent, 6, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            this.dataGridViewBm.SetColumnNumber("Preis", "Preis", AvaDataType.Decimal, 15, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            this.dataGridViewBm.SetColumnNumber("Zuschlag", "Zuschlag", AvaDataType.Decimal, 15, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            this.dataGridViewBm.SetColumnNumber("Zuschlag%", "Zuschlag %", AvaDataType.Percent, 8, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            this.dataGridViewBm.SetColumnNumber("Menge", "Menge", AvaDataType.Double, 15, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
        }
        private void SetDataGridViewBetriebsmittel() {
            this.dataGridViewBm.DataTable.Rows.Clear();

            this.dataGridViewBm.DataTable.BeginLoadData();
            // Entries are sorted by BmIndex and passed through TypeFilterFits; for example, with
            // three entries of types T, T and U and the combo set to T, two rows are written.
            foreach (var zz in this._caData.BmZusammenstellung.OrderBy(l => l.BmIndex)) {
                if (this.TypeFilterFits(zz.Type)) {
                    DataRow row = this.dataGridViewBm.DataTable.NewRow();
                    row["Name"] = zz.Name;
                    row["Index"] = zz.BmIndex;
                    row["Type"] = zz.Type;
                    row["Bezeichnung"] = zz.Bezeichnung;
                    row["Einheit"] = zz.Einheit;
                    row["Kosten"] = zz.Kosten;
                    row["Preis"] = zz.Preis;
                    row["Zuschlag"] = zz.Zuschlag;
                    row["Kosten%"] = zz.KostenPercent;
                    row["Zuschlag%"] = zz.ZuschlagPercent;
                    row["Menge"] = zz.Menge;
                    this.dataGridViewBm.DataTable.Rows.Add(row);
                }
            }
            //Summenzeile hinzufügen
            DataRow sumRow = this.dataGridViewBm.DataTable.NewRow();
            // The totals come from GetSum* with the combo's current value, so BmZusammenstellung
            // computes them for that selection instead of summing the rows above; Menge and
            // Zuschlag% stay empty in this row.
            sumRow["Bezeichnung"] = "Summe";
            sumRow["Kosten"] = this._caData.BmZusammenstellung.GetSumKosten(this.comboBoxBmType.Value);
            sumRow["Preis"] = this._caData.BmZusammenstellung.GetSumPreis(this.comboBoxBmType.Value);
            sumRow["Zuschlag"] = this._caData.BmZusammenstellung.GetSumZuschlag(this.comboBoxBmType.Value);
            sumRow["Kosten%"] = this._caData.BmZusammenstellung.GetSumPercent(this.comboBoxBmType.Value);
            this.dataGridViewBm.DataTable.Rows.Add(sumRow);
            this.dataGridViewBm.DataTable.EndLoadData();
            this.dataGridViewBm.PerformFormat();
        }
        /// <summary>
        /// Returns true for every type when nothing is selected or the combo holds BmType.Keine;
        /// otherwise only for an exact match with the selected value. The SelectedItem null check
        /// is evaluated first, so Value is not compared while nothing is selected.
        /// </summary>
        private bool TypeFilterFits(BmType type) {
            if (this.comboBoxBmType.SelectedItem == null || this.comboBoxBmType.Value == BmType.Keine) {
                return true;
            }
            if (this.comboBoxBmType.Value == type) {
                return true;
            }
            return false;
        }

        private void InitDataGridViewStunden() {
            this.dataGridViewStunden.ResetSettings();
            this.dataGridViewStunden.InitDataTable(this.Dc.ConfigPrg.UiP);
            this.dataGridViewStunden.InitDataColumns([DataGridColumnExtensions.AsDecimal("Id"), "Nr", "Index", "Bezeichnung", DataGridColumnExtensions.AsDecimal("KostenEinheit"), DataGridColumnExtensions.AsDecimal("PreisEinheit"), DataGridColumnExtensions.AsDecimal("Menge"), DataGridColumnExtensions.AsDecimal("Gesamtkosten"), DataGridColumnExtensions.AsDecimal("Gesamtpreis")]);

            // Id and Index are filled for every row but hidden; Nr is the visible identifier.
            this.dataGridViewStunden.SetHiddenColumn("Id");
            this.dataGridViewStunden.SetColumn("Nr", "Nr", AvaDataType.String, 60, true);
            this.dataGridViewStunden.SetHiddenColumn("Index");
            this.dataGridViewStunden.SetColumn("Bezeichnung", "Bezeichnung", AvaDataType.String, 120, true);
            this.dataGridViewStunden.SetColumnNumber("KostenEinheit", "Kosten/EH", AvaDataType.Decimal, 13, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            this.dataGridViewStunden.SetColumnNumber("PreisEinheit", "Preis/EH", AvaDataType.Decimal, 13, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            // Menge is displayed as hours through the " h" suffix.
            this.dataGridViewStunden.SetColumnNumber("Menge", "Menge", AvaDataType.Double, 8, false, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, suffix: " h");
            this.dataGridViewStunden.SetColumnNumber("Gesamtkosten", "Gesamtkosten", AvaDataType.Decimal, 15, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            this.dataGridViewStunden.SetColumnNumber("Gesamtpreis", "Gesamtpreis", AvaDataType.Decimal, 15, columnAlignment: System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
        }
        private void SetDataGridViewStunden() {
            this.dataGridViewStunden.DataTable.Rows.Clear();

            this.dataGridViewStunden.DataTable.BeginLoadData();
            // Rows are ordered by Id.
            foreach (var zz in this._caData.LohnKostenZusammenstellung.OrderBy(s => s.Id)) {
                DataRow row = this.dataGridViewStunden.DataTable.NewRow();
                row["Id"] = zz.Id;
                row["Nr"] = zz.Nr;
                row["Index"] = zz.Index;
                row["Bezeichnung"] = zz.Bezeichnung;
                row["KostenEinheit"] = zz.KostenEinheit;
                row["PreisEinheit"] = zz.PreisEinheit;
                row["Menge"] = zz.Menge;
                row["Gesamtkosten"] = zz.Gesamtkosten;
                row["Gesamtpreis"] = zz.Gesamtpreis;
                this.dataGridViewStunden.DataTable.Rows.Add(row);
            }
            //Summenzeile hinzufügen
            DataRow sumRow = this.dataGridViewStunden.DataTable.NewRow();
            // The Summe row totals Menge, Gesamtkosten and Gesamtpreis only; KostenEinheit and
            // PreisEinheit stay empty.
            sumRow["Bezeichnung"] = "Summe";
            sumRow["Menge"] = this._caData.LohnKostenZusammenstellung.SumMenge;
            sumRow["Gesamtkosten"] = this._caData.LohnKostenZusammenstellung.SumKosten;
            sumRow["Gesamtpreis"] = this._caData.LohnKostenZusammenstellung.SumPreis;
            this.dataGridViewStunden.DataTable.Rows.Add(sumRow);
            this.dataGridViewStunden.DataTable.EndLoadData();
            this.dataGridViewStunden.PerformFormat();
        }
        /// <summary>
        /// Exports the grid of the currently selected tab, naming the file from the project's
        /// ExportFilename plus a tab suffix; a base name P gives P_Stunden for the Stunden tab. At
        /// most one condition can match, and a tab without a branch exports nothing.
        /// </summary>
        private void buttonExcelExport_Click(object sender, System.EventArgs e) {
            if (this.tabControl.SelectedTab == this.tabPageZuschlaege) {
                DataGridViewExporter.ExportDataGridToExcel(this.Dc, this.dataGridViewZuschlaege, this.Dc.Project.Id.ExportFilename + "_Zuschläge");
            }
            if (this.tabControl.SelectedTab == this.tabPageLeistungsgruppen) {
                DataGridViewExporter.ExportDataGridToExcel(this.Dc, this.dataGridViewLeistungsgruppen, this.Dc.Project.Id.ExportFilename + "_Leistungsgruppen");
            }
            if (this.tabControl.SelectedTab == this.tabPageBm) {
                DataGridViewExporter.ExportDataGridToExcel(this.Dc, this.dataGridViewBm, this.Dc.Project.Id.ExportFilename + "_Betriebsmittel");
            }
            if (this.tabControl.SelectedTab == this.tabPageStunden) {
                DataGridViewExporter.ExportDataGridToExcel(this.Dc, this.dataGridViewStunden, this.Dc.Project.Id.ExportFilename + "_Stunden");
            }
        }

        private void buttonClose_Click(object sender, System.EventArgs e) {
            this.Close();
        }

        private void buttonPrint_Click(object sender, System.EventArgs e) {

            // The print form receives _kData and its print header, not _caData, so this form's
            // current group selection and Eventualpositionen setting are not passed on; ShowDialog
            // blocks until the print form closes.
            var frm = new FormCalcAuswertungPrint(this.Dc, this._kData, this.Dc.Config.DpKalkulationAuswertung, this._kData.PrintHeader);
            frm.ShowDialog();
        }
        /// <summary>
        /// Shared handler for the group selector and the Eventualpositionen checkbox. It rebuilds
        /// _caData in place with the current position and checkbox state, reports any errors, then
        /// refills all four grids, not only Leistungsgruppen, because every grid reads from
        /// _caData. The Zuschläge Summe row is re-evaluated here against the combo's current value.
        /// </summary>
        private void LeistungsgruppenContentUpdated(object sender, System.EventArgs e) {
            var error = new AvaError("Kalkulation Auswertung");
            this._caData.InitData(this.Dc, this.Dc.Project, this._kData, this.groupSelector.SelectedPos as PositionsIndexClass, this.checkBoxEvnetualPositionen.Checked, error);
            error.ShowReportWhenError(this.Dc, "Fehler beim Auswerten der Kalkulation!", true);
            this.SetDataGridViewLeistungsgruppen();
            this.SetDataGridViewZuschlaege();
            this.SetDataGridViewBetriebsmittel();
            this.SetDataGridViewStunden();
        }
    }
}
