/*
 * Lets the user map columns of an Excel sheet to item fields before an Lv or bidder import, then
 * hands the mapping back through the shared ExcelImportBase. The constructor keeps the importer's
 * ExcelImportBase and flags and keeps the form invisible. Load opens the file on a background
 * task, fills the grid, shows the form, restores the saved state and collapses the rows that don't
 * fit the import mode. Radio clicks and the lines-to-ignore box edit ImportData through
 * ImportExportFormHelper. OK stores the settings, validates them, builds import items from the
 * grid rows and saves ImportData to the program config.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.LbUi;


namespace AVALibrary.ExchangeUi
{
    public partial class FormLvExcelImport : AvaForm
    {
        #region fields

        public string FilePath;
        private readonly AvaError _ae;
        /// <summary>
        /// Holds the ImportData that every handler reads and writes; buttonLoadLast_Click swaps in
        /// a saved model.
        /// </summary>
        private readonly ExcelImportBase _eib;
        private readonly bool _importBieter;
        private readonly bool _importLv;
        /// <summary>
        /// Links each import field to its radio button so the helper can show which grid column a
        /// field is mapped to.
        /// </summary>
        private readonly Dictionary<ExcelImportIndexes, RadioButton> _radioButtonMap;
        private readonly List<Control> _radioButtonContainers;
        private readonly LvExcelImport _excelImport;

        #endregion fields

        public FormLvExcelImport(DataControl dc, string filePath, LvExcelImport excelImporter, AvaError ae) : base(dc)
        {
            _ae = ae;
            _eib = excelImporter.Eib;
            _importBieter = excelImporter.ImportParams.ImportBieter;
            _excelImport = excelImporter;
            _importLv = excelImporter.ImportParams.ImportLv;

            FilePath = filePath;
            InitializeComponent();
            // Built after InitializeComponent, because the radio button fields are still null
            // before it runs.
            _radioButtonMap = new Dictionary<ExcelImportIndexes, RadioButton>
            {
                {ExcelImportIndexes.Positionsnummer, radioButtonPosNumber},
                {ExcelImportIndexes.Kurztext, radioButtonKurztext},
                {ExcelImportIndexes.Langtext, radioButtonLangtext},
                {ExcelImportIndexes.Kommentar, radioButtonKommentar},
                {ExcelImportIndexes.Einheit, radioButtonEinheit},
                {ExcelImportIndexes.MengeEinheit, radioButtonMengeEinheit},
                {ExcelImportIndexes.Menge, radioButtonMenge},
                {ExcelImportIndexes.Preisanteil1, radioButtonPreisanteil1},
                {ExcelImportIndexes.Preisanteil2, radioButtonPreisanteil2},
                {ExcelImportIndexes.Preisanteil3, radioButtonPreisanteil3},
                {ExcelImportIndexes.EinheitsPreis, radioButtonEinheitspreis}
            };

            _radioButtonContainers = [tableLayoutPanelItem];
            // Keeps the form hidden until Load has read the file, so a failed load closes the form
            // without it ever showing.
            Opacity = 0;
        }

        /// <summary>
        /// With true, rows 1 to 3 (Kurztext, Langtext, Kommentar) get a DPI-scaled height of 24 and
        /// their buttons are added back. With false, the rows collapse to zero and the buttons are
        /// removed, so they can't be mapped.
        /// </summary>
        private void SetProjectImportOnlyControls(bool set)
        {
            List<Control> controls =
            [
                radioButtonKurztext, radioButtonLangtext, radioButtonKommentar
            ];
            tableLayoutPanelItem.RowStyles[1].Height = set ? DpiLayout.ScaleHeight(24) : 0;
            tableLayoutPanelItem.RowStyles[2].Height = set ? DpiLayout.ScaleHeight(24) : 0;
            tableLayoutPanelItem.RowStyles[3].Height = set ? DpiLayout.ScaleHeight(24) : 0;

            foreach (Control control in controls)
            {
                if (set)
                    tableLayoutPanelItem.Controls.Add(control);
                else
                    tableLayoutPanelItem.Controls.Remove(control);
            }
        }

        /// <summary>
        /// Same scheme as the project-only rows, for rows 7 to 10, which hold the unit price and
        /// the three price shares.
        /// </summary>
        private void SetBieterImportOnlyControls(bool set)
        {
            List<Control> controls =
            [
                radioButtonEinheitspreis, radioButtonPreisanteil1, radioButtonPreisanteil2, radioButtonPreisanteil3
            ];
            tableLayoutPanelItem.RowStyles[7].Height = set ? DpiLayout.ScaleHeight(24) : 0;
            tableLayoutPanelItem.RowStyles[8].Height = set ? DpiLayout.ScaleHeight(24) : 0;
            tableLayoutPanelItem.RowStyles[9].Height = set ? DpiLayout.ScaleHeight(24) : 0;
            tableLayoutPanelItem.RowStyles[10].Height = set ? DpiLayout.ScaleHeight(24) : 0;

            foreach (Control control in controls)
            {
                if (set)
                    tableLayoutPanelItem.Controls.Add(control);
                else
                    tableLayoutPanelItem.Controls.Remove(control);
            }
        }

        private void FormLvExcelImport_Load(object sender, EventArgs e)
        {
            lbSelector.InitializeLbSelector(Dc, Dc.Project, Dc.Project.SelectedLb);
            // A disabled selector also turns off the missing-LB check in CheckSettingsLvImport,
            // because that check tests lbSelector.Enabled.
            lbSelector.Enabled = !_eib.OgIsInNumber;

            // ShowExcelFile runs first and records its failures in _ae; if it fails, or the error
            // report returns false, the form closes and stays invisible.
            if (!ShowExcelFile(_ae) || !_ae.ShowReportWhenError(Dc, "Fehler beim Initialisieren des Excel-Dokuments", false))
            {
                Close();
                return;
            }

            Opacity = 100;
            // Restores the saved values and radio states before the mode-specific rows are
            // collapsed or shown.
            ResetControls();
            SetProjectImportOnlyControls(_importLv);
            SetBieterImportOnlyControls(_importBieter);
        }

        private bool ShowExcelFile(AvaError ae)
        {
            try
            {
                // Opens the file on a pool thread; the loop below pumps UI messages and checks for
                // cancellation until the task ends.
                var loadTask = Task.Run(() =>
                {
                    _eib.OpenExcelFile(FilePath, out _);
                });

                // While waiting, keep UI alive
                while (!loadTask.IsCompleted)
                {
                    Application.DoEvents();
                    ae.Ct.ThrowIfCancellationRequested();
                }
                // Rethrows any exception from OpenExcelFile on the UI thread, so the catch below
                // reports it.
                loadTask.GetAwaiter().GetResult();

                dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
                var dt = new DataTable();
                // Reads the file a second time to fill the grid's DataTable, and passes the API
                // choice from the program config.
                AvaDataGridView.InitDataTableFromExcel(dataGridView, ref dt, Dc.ConfigPrg.UseClosedXmlApi, FilePath, _ae);
                dataGridView.SetNewDataSource(dt);

                ae.Ct.ThrowIfCancellationRequested();
            }
            catch (Exception ex)
            {
                // Every exception, cancellation included, is logged against the file path and
                // makes Load close the form.
                ae.OnError(FilePath, ErrorType.Error, ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs after each data binding. Sorting is turned off so the grid keeps the file's row
        /// order, which the marking of the leading ignored lines depends on.
        /// </summary>
        private void SetDataGridViewFormat()
        {
            dataGridView.SelectedRowsMulti.Clear();

            foreach (DataGridViewColumn column in dataGridView.Columns)
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            if (dataGridView.Columns.Count > 0)
                dataGridView.Columns[0].Selected = true;

            ImportExportFormHelper.MarkIgnoredRows(dataGridView, numericUpDownLinesToIgnore);
        }

        private void ResetControls()
        {
            // The button is enabled only when the config holds a saved model of type Lv.
            buttonLoadLast.Enabled = Dc.ConfigPrg.ExcelImportDataModels.FirstOrDefault(eidm => eidm.Type == ExcelImportType.Lv) != null;
            SetFormFromData();
        }

        /// <summary>
        /// Only CheckRequiredItemsForLvImport decides the result; a missing LB number is added to
        /// the report but does not change the return value.
        /// </summary>
        private bool CheckSettingsLvImport()
        {
            AvaError ae = new ("Excel Tabelle einlesen");
            if (lbSelector.Enabled && string.IsNullOrEmpty(_eib.ImportData.SelectedLbNumber))
                ae.OnError("Import-Einstellungen", ErrorType.Error, "Leistungsbuch wählen, dem die Positionen der Exceltabelle zugeordnet werden sollen!");
            bool success = _eib.ImportData.CheckRequiredItemsForLvImport(_importLv, _importBieter, ae);
            if(ae.ErrorList.Count > 0)
                AvaError.ShowReportConfirmationOrError(Dc, "Warnungen bei der Spaltenzuordnung", "Fehler bei der Spaltenzuordnung", ae, true);
            return success;
        }

        private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            SetDataGridViewFormat();
        }

        private void radioButton_Clicked(object sender, EventArgs e)
        {
            ImportExportFormHelper.HandleRadioButtonClick(dataGridView, sender as RadioButton, _eib.ImportData.Map, _radioButtonMap, _radioButtonContainers);
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            ImportExportFormHelper.MarkIgnoredRows(dataGridView, numericUpDownLinesToIgnore);
        }

        /// <summary>
        /// Settings are stored first so the check and PopulateImportItems see the current
        /// lines-to-ignore count. On a failed check the dialog stays open and nothing goes to the
        /// config.
        /// </summary>
        private void butonOK_Click(object sender, EventArgs e)
        {
            SaveSettings();

            if (!CheckSettingsLvImport())
                return;

            _eib.PopulateImportItems(dataGridView.DataTable.Rows);

            Dc.ConfigPrg.ExcelImportDataModels.AddOrReplace(_eib.ImportData);
            // Setting DialogResult closes the modal form with OK.
            DialogResult = DialogResult.OK;
        }

        private void SaveSettings()
        {
            _eib.ImportData.CreateLv = true;
            _eib.ImportData.SecondLanguage = null;
            // The decimal from the control is cast to int; the designer sets no range, so the
            // value stays within the default 0 to 100.
            _eib.ImportData.IgnorierteZeilen = (int)numericUpDownLinesToIgnore.Value;
            _eib.SetPreisanteilModel(_excelImport.PrjConfig);
        }

        private void lbSelector1_LbUpdated(object sender, EventArgs e)
        {
            // Resets to an empty string first, so a null selection counts as "no LB chosen" in
            // CheckSettingsLvImport.
            _eib.ImportData.SelectedLbNumber = "";
            if (((LbSelector)sender).Value != null)
                _eib.ImportData.SelectedLbNumber = ((LbSelector)sender).Value.Nummer;
        }

        /// <summary>
        /// Closing is done by the button's DialogResult.Cancel, which the designer sets.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
        }

        private void buttonLoadLast_Click(object sender, EventArgs e)
        {
            var eidm = Dc.ConfigPrg.ExcelImportDataModels.FirstOrDefault(p => p.Type == ExcelImportType.Lv);
            if (eidm == null)
                return;
            // Cleans the saved map against the current grid before it replaces the form's
            // ImportData.
            ImportExportFormHelper.CleanUpMap(dataGridView, eidm.Map);
            _eib.ImportData = eidm;
            SetFormFromData();
        }

        private void SetFormFromData()
        {
            lbSelector.CurrentLbNumber = _eib.ImportData.SelectedLbNumber;
            // Assigning Value fires ValueChanged, which marks the ignored rows again; a stored
            // count outside 0 to 100 would throw here.
            numericUpDownLinesToIgnore.Value = _eib.ImportData.IgnorierteZeilen;
            ImportExportFormHelper.SetRadioButtons(dataGridView, -1, _eib.ImportData.Map, _radioButtonMap, _radioButtonContainers);
        }

        /// <summary>
        /// Builds a placeholder Leistungsbuch numbered "#E" whose structure comes from the position
        /// numbers of the import items in sort-id order. It then registers the book in both
        /// projects and selects it.
        /// </summary>
        private void buttonAdeptLbStructure_Click(object sender, EventArgs e)
        {
            SaveSettings();

            if (!CheckSettingsFindLbStructure())
                return;

            _eib.PopulateImportItems(dataGridView.DataTable.Rows);

            Leistungsbuch dummyLb = new(Globals.PathTexts)
            {
                Kenndaten = { Bezeichnung = "Excel Import" },
                Nummer = "#E",
                Structure = _eib.SetLbPosStructureFromNumberInput(_eib.ImportItemCollection.GetListBySortId(), null),
            };

            // Removing before adding replaces an entry that equals the new book, so repeated
            // clicks don't add copies to either project.
            Dc.Project.LocalLBs.Remove(dummyLb);
            Dc.Project.LocalLBs.Add(dummyLb);
            if (_excelImport.Project.LocalLBs.Contains(dummyLb))
                _excelImport.Project.LocalLBs.Remove(dummyLb);
            _excelImport.Project.LocalLBs.Add(dummyLb);

            lbSelector.UpdateLb(this, new EventArgsTyped<Leistungsbuch>(dummyLb));
            // Called directly so that SelectedLbNumber becomes "#E" even if UpdateLb raises no
            // ValueChanged.
            lbSelector1_LbUpdated(lbSelector, new EventArgsTyped<Leistungsbuch>(dummyLb));
        }

        /// <summary>
        /// Uses the separate structure check, which asks for different mapped fields than the Lv
        /// import check.
        /// </summary>
        private bool CheckSettingsFindLbStructure()
        {
            AvaError ae = new("LB-Struktur ermitteln");
            bool success = _eib.ImportData.CheckRequiredItemsForStructureCheck(ae);
            if (ae.ErrorList.Count > 0)
                AvaError.ShowReportConfirmationOrError(Dc, "Warnungen bei der Spaltenzuordnung", "Fehler bei der Spaltenzuordnung", ae, true);
            return success;
        }
    }
}
