/*
 * Lets the user open an Excel file, read it on a background worker, show it in the grid, map its
 * columns to price fields with radio buttons and import the prices into a chosen price table. When
 * the form loads, it asks for a file and closes if none is chosen. Otherwise it sets up the
 * selectors, resets the importer and starts the worker, whose completion fills the grid and hands
 * the read table to the importer. The import settings object `_excelImporter.Eib.ImportData` is
 * the state shared between the controls and the importer. `SaveForm` copies the controls into it,
 * and `CheckInput` and the populate calls then read it. After a successful save, that object
 * replaces every stored Preislisten model in the program config.
 */
using LanbeVio;
using AVALibrary.ExchangeUi;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAUI.Properties;
using System.ComponentModel;
using System.Data;

using Preistabelle = LanbeVio.DataTypes.Preis.Preistabelle;

namespace AVAUI.ImportExport
{
    public partial class FormPreisImport : AvaForm
    {
        /// <summary>
        /// Collects errors from reading the Excel file and from populating the price table;
        /// `buttonOK_Click` clears it before populating, so the report shown there covers only that
        /// step.
        /// </summary>
        private readonly AvaError _ae;
        private readonly PreisExcelImport _excelImporter;
        /// <summary>
        /// Links each import column role to its radio button, so `ImportExportFormHelper` can show
        /// the current `Map` and turn a button click into a column assignment.
        /// </summary>
        private readonly Dictionary<ExcelImportIndexes, RadioButton> _radioButtonMap;
        /// <summary>
        /// The panels holding the mapped radio buttons, passed along with the map to the helper
        /// methods.
        /// </summary>
        private readonly List<Control> _radioButtonContainers;
        /// <summary>
        /// Chooses the layout in `SetLayout` and which populate and save calls `buttonOK_Click`
        /// makes.
        /// </summary>
        private readonly Preistabelle.Type _type;

        public FormPreisImport(DataControl dc, Preistabelle.Type type) : base(dc, null)
        {
            InitializeComponent();
            // Keeps the Okay button from closing the dialog on its own; `buttonOK_Click` sets
            // `DialogResult.OK` itself, and only after the import and save succeed.
            buttonOkay.DialogResult = DialogResult.None;
            _type = type;
            _ae = new AvaError("Preis Import");
            // The importer starts with the grid's table; `ShowExcelFile` later replaces its `Dt`
            // with the table read from the file.
            _excelImporter = new PreisExcelImport(dc, dataGridView.DataTable, _ae);

            _radioButtonMap = new Dictionary<ExcelImportIndexes, RadioButton>()
            {
                { ExcelImportIndexes.Positionsnummer, radioButtonPosNumber },
                { ExcelImportIndexes.Kurztext, radioButtonKurztext },
                { ExcelImportIndexes.EinheitsPreis, radioButtonEinheitspreis },
                { ExcelImportIndexes.Preisanteil1, radioButtonPreisanteil1 },
                { ExcelImportIndexes.Preisanteil2, radioButtonPreisanteil2 },
                { ExcelImportIndexes.Preisanteil3, radioButtonPreisanteil3 },
                { ExcelImportIndexes.PreisindexEinheitspreis, radioButtonPreisindexE },
                { ExcelImportIndexes.Preisindex1, radioButtonPreisindex1 },
                { ExcelImportIndexes.Preisindex2, radioButtonPreisindex2 },
                { ExcelImportIndexes.Preisindex3, radioButtonPreisindex3 },
            };
            _radioButtonContainers = [tableLayoutPanelPositionsdaten, tableLayoutPanelPreisIndex];
        }

        private void FormPreisImport_Load(object sender, EventArgs e)
        {
            // If the file dialog is cancelled, the form closes before anything is set up and the
            // worker never starts.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                Close();
                return;
            }

            SetLayout();
            toolStripProgressBar.Style = ProgressBarStyle.Marquee;
            // Marquee style ignores `Maximum`. It takes effect once `RunWorkerCompleted` switches
            // to Continuous and sets `Value` to 10, which shows a full bar.
            toolStripProgressBar.Maximum = 10;
            lbSelector.InitializeLbSelector(Dc, Dc.Project,
                Dc.Project.SelectedLb);
            preisIndexControl.InitPreisIndexEingabe(Dc.Config.PreisanteilNames, Dc.Config.PreisIndexes, Dc.Config.Preisanteile);

            // The importer is reset before `ResetControls`, because `SetFormFromData` reads
            // `Eib.ImportData` from it; the worker starts last.
            _excelImporter.Reset();
            ResetControls();
            backgroundWorkerPreisImport.RunWorkerAsync();
        }

        private void ShowExcelFile()
        {
            //DataGridView neu bestücken mit den Daten aus der Excel Datei
            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);

            // Filled through `ref` by `InitDataTableFromExcel`. It is passed to the grid and to
            // the importer before the error check, so both hold whatever was read, even on
            // failure.
            DataTable dt = null;
            AvaDataGridView.InitDataTableFromExcel(dataGridView,
                ref dt, Dc.ConfigPrg.UseClosedXmlApi, openFileDialog.FileName, _ae);

            dataGridView.SetNewDataSource(dt);
            _excelImporter.Dt = dt;
            
            if (_ae.IsSuccessful(true))
            {
                ResetDataGridView();
                return;
            }
            
            // When reading fails, the user sees an error and the whole form closes.
            FormUtils.ShowMessageBoxError(Resources.ExcelInitializationFailed);
            Close();
        }

        private void ResetDataGridView()
        {
            // Switching to NoSelection and clearing first means no earlier selection remains when
            // single selection is turned back on.
            dataGridView.SelectionMode = AvaSelectionMode.NoSelection;
            dataGridView.ClearSelection();

            for (var i = 0; i < dataGridView.Columns.Count; i++)
            {
                // NotSortable stops a header click from reordering rows, so the grid keeps the
                // file's row order.
                dataGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
            // With an empty table there is no column to select, so nothing is selected.
            if (dataGridView.Columns.Count > 0)
                dataGridView.Columns[0].Selected = true;
        }

        private void SetLayout()
        {
            List<Control> preisTableControls =
            [
                groupBoxKenndaten, groupBoxPreisIndex
            ];

            // For calculated prices, the Kenndaten and Preisindex boxes are removed, and row 4
            // (Kenndaten, 115 px) is set to height 0 so no gap remains; row 6 is percent-sized and
            // simply stays empty.
            if (_type == Preistabelle.Type.KalkuliertePreise)
            {
                foreach (var item in preisTableControls)
                    tableLayoutPanelOptions.Controls.Remove(item);
                
                tableLayoutPanelOptions.RowStyles[4].Height = 0;
            }
        }

        /// <summary>
        /// Nur für Anzeigezwecke! Form State muss vor dem Closing gespeichert werden! (<see cref="SaveForm"/>)
        /// </summary>
        private void SetFormFromData()
        {
            // `NumericUpDown.Value` throws if the stored count lies outside the control's
            // Minimum..Maximum.
            numericUpDownLinesToIgnore.Value = _excelImporter.Eib.ImportData.IgnorierteZeilen;
            ImportExportFormHelper.SetRadioButtons(dataGridView, -1,
                _excelImporter.Eib.ImportData.Map, _radioButtonMap, _radioButtonContainers);
            lbSelector.CurrentLbNumber = _excelImporter.Eib.ImportData.SelectedLbNumber;
            // Setting `Checked` here also raises `checkBoxPreisindexInTable_CheckedChanged`, which
            // enables or disables the Preisindex group.
            checkBoxPreisindexInTable.Checked = _excelImporter.Eib.ImportData.UsePreisIndexFormTable;
        }

        /// <summary>
        /// Setzt die Controls basierend auf der aktuellen Config.
        /// </summary>
        private void ResetControls()
        {
            preistabelleSelector.InitControl(Dc, _type, null);
            // The designer starts with `AllowCreateNew` false; it is switched on only after
            // `InitControl`.
            preistabelleSelector.AllowCreateNew = true;
            // Uses the same Preislisten lookup as `buttonLoadLast_Click`, so the button is enabled
            // exactly when that handler has a model to load.
            buttonLoadLast.Enabled = Dc.ConfigPrg.ExcelImportDataModels.FirstOrDefault(eidm => eidm.Type == ExcelImportType.Preislisten) != null;

            SetFormFromData(); // Bindet eingelesene Einstellungen ein. Überschreibt vorherige Einstellungen.
        }

        private void SetDataGridViewFormat()
        {
            dataGridView.SelectedRowsMulti.Clear();

            ImportExportFormHelper.MarkIgnoredRows(dataGridView, numericUpDownLinesToIgnore);
        }

        #region Events

        private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Runs after each new data source is bound, so ignored rows are marked again for every
            // table shown.
            SetDataGridViewFormat();
        }

        /// <summary>
        /// Ein RadioButton wird geklickt (gilt auch, wenn der Button durch das reset verändert wird).
        /// </summary>
        private void radioButton_Clicked(object sender, EventArgs e)
        {
            if (sender == radioButtonPreisindexE)
            {
                // The general Preisindex button only enables the PreisIndex input and returns
                // before the helper, so clicking it assigns no column in `Map` here.
                preisIndexControl.Enabled = radioButtonPreisindexE.Checked;
                return;
            }
            
            ImportExportFormHelper.HandleRadioButtonClick(dataGridView, sender as RadioButton,
                _excelImporter.Eib.ImportData.Map, _radioButtonMap, _radioButtonContainers);
        }

        private void numericUpDownLinesToIgnore_ValueChanged(object sender, EventArgs e)
        {
            // Re-marks rows whenever the count changes, so the grid always matches the number
            // shown.
            ImportExportFormHelper.MarkIgnoredRows(dataGridView, numericUpDownLinesToIgnore);
        }

        #region Background Worker

        private void backgroundWorkerPreisImport_DoWork(object sender, DoWorkEventArgs e)
        {
            // Progress value 0 falls into the else branch of `ProgressChanged`, so this text goes
            // to the status label.
            backgroundWorkerPreisImport.ReportProgress(0, "Einlesen des Excel-Dokuments wurde gestartet!");
            // Runs on the worker thread and only reads the file; the grid is filled later on the
            // UI thread in `RunWorkerCompleted`.
            _excelImporter.Run(openFileDialog.FileName);
        }

        private void backgroundWorkerPreisImport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // -1 stops the marquee and 1 restarts it. Any other value shows `UserState` as text,
            // so a message sent with 1 or -1 is never shown.
            if (e.ProgressPercentage == -1)
                toolStripProgressBar.MarqueeAnimationSpeed = 0;
            else if (e.ProgressPercentage == 1)
                toolStripProgressBar.MarqueeAnimationSpeed = 30;
            else
                toolStripStatusLabel.Text = (string)e.UserState;
            // `Update` repaints the strip at once, without waiting for the message loop.
            statusStripPreisImport.Update();
        }

        private void backgroundWorkerPreisImport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            toolStripProgressBar.Style = ProgressBarStyle.Continuous;
            toolStripProgressBar.Value = toolStripProgressBar.Maximum;
            toolStripStatusLabel.Text = Resources.FormPreisImport_StatusPreparingTable;
            // `ShowExcelFile` runs synchronously on the UI thread, so the label is painted before
            // that work blocks it.
            statusStripPreisImport.Update();
            ShowExcelFile();
            toolStripStatusLabel.Text = Resources.FormPreisImport_StatusFinishedImport;
            statusStripPreisImport.Refresh();
        }

        #endregion

        #region Control Buttons

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // `SaveForm` must come first, because `CheckInput` reads `SelectedLbNumber` from
            // `ImportData`, not from the selector.
            SaveForm();
            
            if (!CheckInput()) return;

            _ae.Clear();

            if (_type == Preistabelle.Type.KalkuliertePreise)
            {
                // The casts assume the selector holds the table type matching `_type`.
                _excelImporter.PopulatePreistabelleCalc(lbSelector.Value, (PreistabelleCalc)preistabelleSelector.Value);
            }
            else if (_type == Preistabelle.Type.Schaetzpreise)
            {
                _excelImporter.PopulatePreistabelleEst(lbSelector.Value, (PreistabelleEst)preistabelleSelector.Value,
                    preisIndexControl.Value);
            }

            // A false result stops before anything is saved, and the form stays open.
            if (!_ae.ShowReportWhenError(Dc, "Fehler beim Einlesen der Preise"))
                return;

            if (_type == Preistabelle.Type.KalkuliertePreise)
            {
                if (!Dc.Prt.SavePreisTable((PreistabelleCalc)preistabelleSelector.Value, _excelImporter.CalcPreise))
                {
                    Dc.Prt.Ae.ShowReportWhenError(Dc, "Fehler beim Speichern der Preise");
                    return;
                }
            }
            else if (_type == Preistabelle.Type.Schaetzpreise)
            {
                if (!Dc.Prt.SavePreisTable((PreistabelleEst)preistabelleSelector.Value, _excelImporter.EstPreise, null))
                {
                    Dc.Prt.Ae.ShowReportWhenError(Dc, "Fehler beim Speichern der Preise");
                    return;
                }
            }

            // Iterates a `ToList` copy, because removing items from the list being enumerated
            // would throw; afterwards the Add leaves exactly one Preislisten model.
            foreach (var existingPreislistenModel in Dc.ConfigPrg.ExcelImportDataModels.ToList())
            {
                if (existingPreislistenModel.Type == ExcelImportType.Preislisten)
                    Dc.ConfigPrg.ExcelImportDataModels.Remove(existingPreislistenModel);
            }
            // Model zu Config hinzufügen
            Dc.ConfigPrg.ExcelImportDataModels.Add(_excelImporter.Eib.ImportData);

            DialogResult = DialogResult.OK;
            Close();

            // The final report is shown after the form has been asked to close.
            _ae.ShowReportConfirmationOrError(Dc, "Preise erfolgreich importiert", "Fehler beim Einlesen der Preise");
        }

        private void buttonLoadLast_Click(object sender, EventArgs e)
        {
            // Takes the first Preislisten model; after a successful import there is only one.
            var existingModel = Dc.ConfigPrg.ExcelImportDataModels.FirstOrDefault(p => p.Type == ExcelImportType.Preislisten);
            if (existingModel != null)
            {
                // The stored map is passed through `CleanUpMap` against the current grid before it
                // becomes the active settings.
                ImportExportFormHelper.CleanUpMap(dataGridView, existingModel.Map);
                _excelImporter.Eib.ImportData = existingModel;
                SetFormFromData();
            }
        }

        /// <summary>
        /// Speichert alle Einstellungen des Forms in <see cref="_excelImporter"/>.
        /// </summary>
        private void SaveForm()
        {
            var importData = _excelImporter.Eib.ImportData;
            
            importData.PreisOriginProject = textBoxProjekt.Text;
            importData.PreisOriginLv = textBoxLv.Text;
            importData.PreisOriginBieter = textBoxBieter.Text;

            importData.IgnorierteZeilen = (int)numericUpDownLinesToIgnore.Value;
            importData.SelectedLbNumber = lbSelector.CurrentLbNumber;
            importData.UsePreisIndexFormTable = checkBoxPreisindexInTable.Checked;

            // Always marked user-defined; `Structure` is overwritten only when an Lb is selected,
            // otherwise the previous one is kept.
            importData.UserDefinedStructure = true;
            if (lbSelector.Value is { } lb)
            {
                importData.Structure = lb.Structure;
            }
        }

        /// <summary>
        /// Prüft Nutzereingaben.
        /// </summary>
        private bool CheckInput()
        {
            // Prüft strukturell nicht valide Eingaben
            var ae = new AvaError("Excel Tabelle einlesen");
            // Both missing selections are only recorded in `ae` here; the returned result comes
            // from the column check.
            if (string.IsNullOrEmpty(_excelImporter.Eib.ImportData.SelectedLbNumber))
                ae.OnError("Import-Einstellungen", ErrorType.Error, "Leistungsbuch wählen, dem die Positionen der Exceltabelle zugeordnet werden sollen!");
            if (preistabelleSelector.Value == null)
                ae.OnError("Import-Einstellungen", ErrorType.Error, "Preistabelle wählen, in die die Preise der Exceltabelle eingefügt werden sollen!");

            // The column check's result counts every error in ae, the two selections above too.
            var success = _excelImporter.CheckRequiredItemsForPreisImport(ae);
            // The report appears whenever `ae` holds any entry, even when `success` is true.
            if (ae.ErrorList.Count > 0)
                AvaError.ShowReportConfirmationOrError(Dc, "Warnungen bei der Spaltenzuordnung", "Fehler bei der Spaltenzuordnung", ae, true);

            return success;
        }

        #endregion

        private void checkBoxPreisindexInTable_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts this group disabled, so the per-share Preisindex buttons can be
            // used only while the checkbox is ticked.
            tableLayoutPanelPreisIndex.Enabled = checkBoxPreisindexInTable.Checked;
        }

        #endregion // Events
    }
}
