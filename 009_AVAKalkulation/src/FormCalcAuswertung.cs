/*
 * Shows a cost evaluation of a calculation on three tabs: surcharges, Leistungsgruppen and hours.
 * On load, one CalcAuswertung is built from the project and the calculation data, any collected
 * errors are reported, and each grid is then set up and filled with detail rows plus a closing sum
 * row. The group selector and the Eventualpositionen checkbox both rerun the evaluation with the
 * current filter, but only the Leistungsgruppen grid is refilled then. Export writes the grid of
 * the visible tab, and print opens a separate modal form.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Selectors;
using AVAKalkulation.Auswertung;
using CalcAuswertung = AVAKalkulation.Auswertung.CalcAuswertung;

namespace AVAKalkulation
{
    public partial class FormCalcAuswertung : AvaForm
    {
        /// <summary>
        /// Calculation data handed in by the caller, reused for every evaluation and for printing.
        /// </summary>
        private readonly KalkulationData _kData;
        /// <summary>
        /// Evaluation result that all three grids read from; it is null until Load runs, and the
        /// filter handler overwrites it through InitData.
        /// </summary>
        private CalcAuswertung _caData;

        /// <summary>
        /// Keeps the calculation data before InitializeComponent, so every later handler finds it
        /// set.
        /// </summary>
        public FormCalcAuswertung(DataControl dc, KalkulationData kData)
            : base(dc, null, false)
        {
            _kData = kData;
            // Must come before the next line, because the tab pages exist only after the designer
            // code has run.
            InitializeComponent();
            // The Geräte tab is taken out at once, so it never shows; export and load have no
            // branch for it.
            tabControl.TabPages.Remove(tabPageGeraete);
        }

        private void FormCalcAuswertung_Load(Object sender, EventArgs e)
        {
            var error = new AvaError("Kalkulation Auswertung");

            _caData = new CalcAuswertung();
            // This first evaluation reads SelectedPos before groupSelector.InitControl runs
            // further down, and it uses the checkbox's designer default of checked.
            _caData.InitData(Dc, Dc.Project, _kData, groupSelector.SelectedPos as PositionsIndexClass, checkBoxEvnetualPositionen.Checked, error);

            // Reports problems collected during the evaluation; the grids below are still filled
            // afterwards.
            error.ShowReportWhenError(Dc, "Fehler beim Auswerten der Kalkulation!", true);

            // Zuschlaege
            InitDataGridViewZuschlaege();
            // Each Init call has to run before its Set call, because Set writes into the DataTable
            // and the column keys that Init creates.
            SetDataGridViewZuschlaege();

            // Leistungsgruppen
            InitDataGridViewLeistungsgruppen();
            SetDataGridViewLeistungsgruppen();

            // Stunden
            InitDataGridViewStunden();
            SetDataGridViewStunden();

            // Set up last, after _caData exists, so a SelectedPosChanged event raised from here
            // would find an evaluation to refresh.
            groupSelector.InitControl(Dc.Project, GroupSelector.Mode.AllGroups, false, false);
        }


        #region Zuschlaege

        /// <summary>
        /// Defines the seven surcharge columns; every key passed to SetColumn and SetColumnNumber
        /// must match a name given to InitDataColumns.
        /// </summary>
        private void InitDataGridViewZuschlaege()
        {
            dataGridViewZuschlaege.InitDataTable(Dc.ConfigPrg.UiP);
            dataGridViewZuschlaege.InitDataColumns(new object[] { "Index", "Bezeichnung", "Zuschlag%", "Kosten-Basis", "Zuschlag", "Anteil%", "Preis" });

            dataGridViewZuschlaege.ResetSettings();
            dataGridViewZuschlaege.SetColumnNumber("Index", "Nr", AvaDataType.Int, 4, true, DataGridViewContentAlignment.MiddleRight, true, false);
            dataGridViewZuschlaege.SetColumn("Bezeichnung", "Bezeichnung", AvaDataType.String, 120, true, true, true, false);
            dataGridViewZuschlaege.SetColumnNumber("Zuschlag%", "Zuschlag %", AvaDataType.Number, 6, true, DataGridViewContentAlignment.MiddleCenter, true, false);
            dataGridViewZuschlaege.SetColumnNumber("Kosten-Basis", "Kosten-Basis", AvaDataType.Decimal, 15, true, DataGridViewContentAlignment.MiddleCenter, true, false);
            dataGridViewZuschlaege.SetColumnNumber("Zuschlag", "Zuschlag", AvaDataType.Decimal, 15, true, DataGridViewContentAlignment.MiddleCenter, true, false);
            dataGridViewZuschlaege.SetColumnNumber("Anteil%", "Anteil %", AvaDataType.Number, 6, true, DataGridViewContentAlignment.MiddleCenter, true, false);
            dataGridViewZuschlaege.SetColumnNumber("Preis", "Preis", AvaDataType.Decimal, 15, true, DataGridViewContentAlignment.MiddleCenter, true, false);
        }

        /// <summary>
        /// Rebuilds the surcharge rows from scratch, so calling it again does not duplicate rows.
        /// </summary>
        private void SetDataGridViewZuschlaege()
        {
            dataGridViewZuschlaege.DataTable.Rows.Clear();
            // BeginLoadData and EndLoadData bracket the bulk insert, so notifications, index
            // upkeep and constraint checks are held off until all rows are in.
            dataGridViewZuschlaege.DataTable.BeginLoadData();

            // Rows appear in ascending Id order, whatever order the collection holds them in.
            foreach (var zusammenstellung in _caData.ZuschlagZusammenstellung.OrderBy(z => z.Id))
            {
                var row = dataGridViewZuschlaege.DataTable.NewRow();

                row["Index"] = zusammenstellung.Id;
                // The Bezeichnung column shows K2Index, not a separate description field.
                row["Bezeichnung"] = zusammenstellung.K2Index;
                row["Zuschlag%"] = zusammenstellung.ZuschlagPercent;
                row["Kosten-Basis"] = zusammenstellung.Kostenbasis;
                row["Zuschlag"] = zusammenstellung.Zuschlag;
                row["Anteil%"] = zusammenstellung.Anteil;
                row["Preis"] = zusammenstellung.Preis;

                dataGridViewZuschlaege.DataTable.Rows.Add(row);
            }

            // Summe
            var sumRow = dataGridViewZuschlaege.DataTable.NewRow();

            // The sum row leaves Index and Zuschlag% empty, so only the totals and the labels
            // show.
            sumRow["Bezeichnung"] = "Summe";
            sumRow["Kosten-Basis"] = _caData.ZuschlagZusammenstellung.SumKosten;
            sumRow["Zuschlag"] = _caData.ZuschlagZusammenstellung.SumZuschlag;
            // Anteil% on the sum row is the fixed value 100, not a sum of the row shares.
            sumRow["Anteil%"] = 100;
            sumRow["Preis"] = _caData.ZuschlagZusammenstellung.SumPreis;

            dataGridViewZuschlaege.DataTable.Rows.Add(sumRow);

            dataGridViewZuschlaege.DataTable.EndLoadData();
            // Formatting is applied after EndLoadData, once every row including the sum row is
            // present.
            dataGridViewZuschlaege.PerformFormat();
        }

        #endregion Zuschlaege


        #region Leistungsgruppen

        /// <summary>
        /// Defines the Leistungsgruppen columns; Stunden is declared as Long, while the cost and
        /// price columns are Decimal.
        /// </summary>
        private void InitDataGridViewLeistungsgruppen()
        {
            dataGridViewLeistungsgruppen.InitDataTable(Dc.ConfigPrg.UiP);
            dataGridViewLeistungsgruppen.InitDataColumns(new object[] { "Index", "Bezeichnung", "Kosten", "Kosten%", "Preis", "Zuschlag", "Zuschlag%", "Stunden" });

            dataGridViewLeistungsgruppen.ResetSettings();
            dataGridViewLeistungsgruppen.SetColumnNumber("Index", "Nr", AvaDataType.Int, 4, true, DataGridViewContentAlignment.MiddleRight, true, false);
            dataGridViewLeistungsgruppen.SetColumn("Bezeichnung", "Bezeichnung", AvaDataType.String, 120, true, true, true, false);
            dataGridViewLeistungsgruppen.SetColumnNumber("Kosten", "Kosten", AvaDataType.Decimal, 15, true, DataGridViewContentAlignment.MiddleCenter, true, false);
            dataGridViewLeistungsgruppen.SetColumnNumber("Kosten%", "Kosten %", AvaDataType.Number, 6, true, DataGridViewContentAlignment.MiddleCenter, true, false);
            dataGridViewLeistungsgruppen.SetColumnNumber("Preis", "Preis", AvaDataType.Decimal, 15, true, DataGridViewContentAlignment.MiddleCenter, true, false);
            dataGridViewLeistungsgruppen.SetColumnNumber("Zuschlag", "Zuschlag", AvaDataType.Decimal, 15, true, DataGridViewContentAlignment.MiddleCenter, true, false);
            dataGridViewLeistungsgruppen.SetColumnNumber("Zuschlag%", "Zuschlag %", AvaDataType.Number, 6, true, DataGridViewContentAlignment.MiddleCenter, true, false);
            dataGridViewLeistungsgruppen.SetColumnNumber("Stunden", "Stunden", AvaDataType.Long, 15, true, DataGridViewContentAlignment.MiddleCenter, true, false);
        }

        /// <summary>
        /// Called both on load and after every filter change; clearing the rows first keeps a
        /// refill from stacking on earlier results.
        /// </summary>
        private void SetDataGridViewLeistungsgruppen()
        {
            dataGridViewLeistungsgruppen.DataTable.Rows.Clear();
            dataGridViewLeistungsgruppen.DataTable.BeginLoadData();

            // Groups are listed by ascending LgIndex.
            foreach (var zusammenstellung in _caData.KostenByLg.OrderBy(l => l.LgIndex))
            {
                var row = dataGridViewLeistungsgruppen.DataTable.NewRow();

                row["Index"] = zusammenstellung.LgIndex;
                row["Bezeichnung"] = zusammenstellung.Bezeichnung;
                row["Kosten"] = zusammenstellung.LgKosten;
                row["Preis"] = zusammenstellung.LgPreis;
                row["Zuschlag"] = zusammenstellung.Zuschlag;
                // The columns are filled by key, so this order differs from the display order set
                // in InitDataGridViewLeistungsgruppen without effect.
                row["Kosten%"] = zusammenstellung.LgKostenPercent;
                row["Zuschlag%"] = zusammenstellung.ZuschlagPercent;
                row["Stunden"] = zusammenstellung.LgStunden;

                dataGridViewLeistungsgruppen.DataTable.Rows.Add(row);
            }

            // Summe
            var sumRow = dataGridViewLeistungsgruppen.DataTable.NewRow();

            sumRow["Bezeichnung"] = "Summe";
            sumRow["Kosten"] = _caData.KostenByLg.SumLgKosten;
            sumRow["Preis"] = _caData.KostenByLg.SumLgPreis;
            sumRow["Zuschlag"] = _caData.KostenByLg.SumZuschlag;
            // The sum row shows Kosten% as the fixed value 100 and leaves Zuschlag% and Index
            // empty.
            sumRow["Kosten%"] = 100;
            sumRow["Stunden"] = _caData.KostenByLg.SumStunden;

            dataGridViewLeistungsgruppen.DataTable.Rows.Add(sumRow);

            dataGridViewLeistungsgruppen.DataTable.EndLoadData();
            dataGridViewLeistungsgruppen.PerformFormat();
        }

        #endregion Leistungsgruppen


        #region Stunden

        /// <summary>
        /// Id and Index are loaded but hidden, so they travel with each row without being shown.
        /// </summary>
        private void InitDataGridViewStunden()
        {
            dataGridViewStunden.InitDataTable(Dc.ConfigPrg.UiP);
            dataGridViewStunden.InitDataColumns(new object[] { "Id", "Nr", "Index", "Bezeichnung", "KostenEinheit", "PreisEinheit", "Menge", "Gesamtkosten", "Gesamtpreis" });

            dataGridViewStunden.ResetSettings();
            dataGridViewStunden.SetHiddenColumn("Id");
            dataGridViewStunden.SetColumn("Nr", "Nr", AvaDataType.String, 60, true, true, true, false);
            dataGridViewStunden.SetHiddenColumn("Index");
            dataGridViewStunden.SetColumn("Bezeichnung", "Bezeichnung", AvaDataType.String, 120, true, true, true, false);
            dataGridViewStunden.SetColumnNumber("KostenEinheit", "Kosten/EH", AvaDataType.Decimal, 13, true, DataGridViewContentAlignment.MiddleCenter, true, false);
            dataGridViewStunden.SetColumnNumber("PreisEinheit", "Preis/EH", AvaDataType.Decimal, 13, true, DataGridViewContentAlignment.MiddleCenter, true, false);
            // Menge is a String column, so the number is formatted by hand rather than by the
            // grid.
            dataGridViewStunden.SetColumn("Menge", "Menge", AvaDataType.String, 50, false, true, true, false); // decimal/int manuell formatieren(mit Anhang "h")!
            dataGridViewStunden.SetColumnNumber("Gesamtkosten", "Gesamtkosten", AvaDataType.Decimal, 15, true, DataGridViewContentAlignment.MiddleCenter, true, false);
            dataGridViewStunden.SetColumnNumber("Gesamtpreis", "Gesamtpreis", AvaDataType.Decimal, 15, true, DataGridViewContentAlignment.MiddleCenter, true, false);
        }

        private void SetDataGridViewStunden()
        {
            dataGridViewStunden.DataTable.Rows.Clear();
            dataGridViewStunden.DataTable.BeginLoadData();

            // Wage cost lines are listed by ascending Id.
            foreach (var lk in _caData.LohnKostenZusammenstellung.OrderBy(s => s.Id))
            {
                var row = dataGridViewStunden.DataTable.NewRow();

                row["Id"] = lk.Id;
                row["Nr"] = lk.Nr;
                row["Index"] = lk.Index;
                row["Bezeichnung"] = lk.Bezeichnung;
                row["KostenEinheit"] = lk.KostenEinheit;
                row["PreisEinheit"] = lk.PreisEinheit;
                // Formats the quantity with 2 as the decimal argument and appends " h", so the
                // cell holds display text rather than a number.
                row["Menge"] = ConvertUtils.DecimalToString(lk.Menge, 2) + @" h";
                row["Gesamtkosten"] = lk.Gesamtkosten;
                row["Gesamtpreis"] = lk.Gesamtpreis;

                dataGridViewStunden.DataTable.Rows.Add(row);
            }

            // Summe
            var sumRow = dataGridViewStunden.DataTable.NewRow();

            sumRow["Bezeichnung"] = "Summe";
            // Unlike the detail rows, the sum row stores SumMenge as it is, without the " h"
            // suffix.
            sumRow["Menge"] = _caData.LohnKostenZusammenstellung.SumMenge;
            sumRow["Gesamtkosten"] = _caData.LohnKostenZusammenstellung.SumKosten;
            sumRow["Gesamtpreis"] = _caData.LohnKostenZusammenstellung.SumPreis;

            dataGridViewStunden.DataTable.Rows.Add(sumRow);

            dataGridViewStunden.DataTable.EndLoadData();
            dataGridViewStunden.PerformFormat();
        }

        #endregion Stunden


        /// <summary>
        /// Exports only the grid of the visible tab; the checks are separate ifs, but SelectedTab
        /// is a single page, so at most one export runs per click.
        /// </summary>
        private void buttonExcelExport_Click(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == tabPageZuschlaege)
            {
                // The export file name comes from the project's Id, so it is the same for each
                // tab.
                DataGridViewExporter.ExportDataGridToExcel(Dc, dataGridViewZuschlaege, Dc.Project.Id.ExportFilename);
            }
            if (tabControl.SelectedTab == tabPageLeistungsgruppen)
            {
                DataGridViewExporter.ExportDataGridToExcel(Dc, dataGridViewLeistungsgruppen, Dc.Project.Id.ExportFilename);
            }
            if (tabControl.SelectedTab == tabPageStunden)
            {
                DataGridViewExporter.ExportDataGridToExcel(Dc, dataGridViewStunden, Dc.Project.Id.ExportFilename);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonPrint_Click(Object sender, EventArgs e)
        {
            // The print form gets the calculation data, the configuration and the print header,
            // not the _caData shown here.
            var print = new FormCalcAuswertungPrint(Dc, _kData, Dc.Config.DpKalkulationAuswertung, _kData.PrintHeader);

            // Modal: this form waits until the print dialog is closed.
            print.ShowDialog();
        }

        /// <summary>
        /// Relies on Load having created _caData already; it reruns the whole evaluation with the
        /// current group and checkbox state.
        /// </summary>
        private void LeistungsgruppenContentUpdated(Object sender, EventArgs e)
        {
            var error = new AvaError("Kalkulation Auswertung");

            // Zuschläge and Stunden are not refilled here, so those grids keep the rows written on
            // load while _caData now holds the filtered result.
            _caData.InitData(Dc, Dc.Project, _kData, groupSelector.SelectedPos as PositionsIndexClass, checkBoxEvnetualPositionen.Checked, error);

            error.ShowReportWhenError(Dc, "Fehler beim Auswerten der Kalkulation!", true);

            // Only the Leistungsgruppen grid is rebuilt from the new evaluation.
            SetDataGridViewLeistungsgruppen();
        }
    }
}
