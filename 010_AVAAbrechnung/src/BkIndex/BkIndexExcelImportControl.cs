/*
 * Lets the user pick one or more spreadsheet or .abk8zip files, guesses each spreadsheet's
 * price-index layout from marker cells, and has the user confirm the format before anything is
 * imported. Accepted files collect in _preImportInfo, which the matching importer turns into
 * _bkiColImport, and that collection is shown in the grid. Row checkboxes, the "known indexes"
 * menu and loaded profiles all write the Aktiv flags of those imported entries. "Einfügen" merges
 * the active entries into the caller's collection and raises ExcelImported. InitControl must run
 * before any load or button click, because every handler reads _dc and the collections it sets.
 */
using System.ComponentModel;
using System.Data;
using System.Globalization;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAAbrechnung.Properties;

namespace AVAAbrechnung.BkIndex;

using BkIndex = LanbeVio.DataTypes.Preis.BkIndex;

public partial class BkIndexExcelImportControl : AvaUserControl
{
    /// <summary>
    /// Program configuration and UI settings; every handler dereferences it, so it must be set by
    /// InitControl first.
    /// </summary>
    private DataControl _dc;
    /// <summary>
    /// Set only by a spreadsheet import; buttonOkay saves the last selection only while this is
    /// non-null.
    /// </summary>
    private BkIndexExcelImport? _bkEi;
    private BkIndexAbkImport? _bkAi;

    /// <summary>
    /// Caller-owned target collection; CommitData merges the chosen entries into it and the "known
    /// indexes" menu reads from it.
    /// </summary>
    private BkIndexCollection _bkiCol;
    /// <summary>
    /// Replaced on each import; the Aktiv flags of its entries are the user's current selection.
    /// </summary>
    private BkIndexCollection _bkiColImport;
    /// <summary>
    /// One entry per file accepted in PreImportData; reset at the start of each load and handed to
    /// the importer's Run.
    /// </summary>
    private List<BkIndexPreImportInfo> _preImportInfo;

    /// <summary>
    /// Raised only after at least one active index was merged.
    /// </summary>
    public event EventHandler ExcelImported;

    public BkIndexExcelImportControl()
    {
        InitializeComponent();
    }

    public void InitControl(DataControl dc, BkIndexCollection bkiCol)
    {
        _dc = dc;
        _bkiCol = bkiCol;
        // Starts empty, so clicking "Einfügen" before any import finds no active entries and
        // merges nothing.
        _bkiColImport = new BkIndexCollection();

        openFileDialog.Title = Resources.BkIndexExcelImportControl_OfdTitleImportBki;
        openFileDialog.Filter = Resources.BkIndexExcelImportControl_FilterBkiDataImport;
    }

    private void FormBkIndexImport_Load(object? sender, EventArgs e)
    {
        buttonLoadFile.Focus();
    }

    private void StartImportDataFile()
    {
        if (openFileDialog.ShowDialog() is DialogResult.Cancel)
        {
            return;
        }

        // Reset so that files from an earlier load are not imported again.
        _preImportInfo = [];
        textBoxFilePath.Text = ""; // clear before fill

        string[] filelist = openFileDialog.FileNames;
        AvaError ae = new AvaError("BK-Index analysieren");
        ae.InitCancelPossibility(null);
        BkiImportFormat? inputFormat = null;

        foreach (string filePath in filelist)
        {
            // After a file in a single-file format is accepted, the remaining files are dropped
            // with a warning while the accepted one is still imported; picking two .abk8zip files
            // imports only the first.
            if (inputFormat == BkiImportFormat.Abk8Zip || inputFormat == BkiImportFormat.GesamtCsv)
            {
                FormUtils.ShowMessageBoxWarning(
                    "Von diesem Einleseformat kann nur eine Datei gleichzeitig eingelesen werden!");
                break;
            }

            // The path is added before analysis, so files that are later rejected or cancelled
            // still appear in the box.
            if (string.IsNullOrEmpty(textBoxFilePath.Text))
            {
                textBoxFilePath.Text = filePath;
            }
            else
            {
                textBoxFilePath.Text += ", " + filePath;
            }

            // check the input and data types
            BkiImportFormat? retVal = PreImportData(filePath, ae);
            // Null means the user cancelled the confirmation dialog; that file is skipped and does
            // not take part in the format comparison.
            if (retVal is not null)
            {
                if (inputFormat is null)
                {
                    inputFormat = retVal;
                }
                else if (inputFormat != retVal)
                {
                    // Mixing formats aborts the whole load before any import; a .txt followed by
                    // an .xlsx also ends here, because the first result, Unknown, fixes the
                    // format.
                    FormUtils.ShowMessageBoxError(
                        "Es können nicht unterschiedliche Datentypen gleichzeitig geladen werden!");
                    return;
                }
            }
        }

        // Unknown as the common format means unsupported extensions or sheets that yielded no
        // rows.
        if (inputFormat == BkiImportFormat.Unknown)
        {
            FormUtils.ShowMessageBoxWarning(
                "Es können nur Excel-Dateien (*.xls, *.xlsx) oder ABK-Dateien (*.abk8zip) importiert werden!");
            return;
        }

        // Unspecified means no concrete format was chosen, so there is nothing to import.
        if (inputFormat == BkiImportFormat.Unspecified)
        {
            return;
        }

        dataGridView.InitDataTable(_dc.ConfigPrg.UiP);

        ImportDataFile(inputFormat, ae);
        ae.ShowReportWhenError(_dc, "Fehler beim Laden");
    }

    /// <summary>
    /// Returns Unknown for an unsupported extension or an empty sheet, and Abk8Zip without showing
    /// a dialog. It returns null when the user cancels and otherwise the format the user confirmed;
    /// only the last two accepted cases add an entry to _preImportInfo.
    /// </summary>
    private BkiImportFormat? PreImportData(string filePath, AvaError ae)
    {
        BkiImportFormat? retVal = BkiImportFormat.Unknown;
        string extension = Path.GetExtension(filePath);

        //  Excel-Import
        if (string.Equals(extension, ".xls", StringComparison.OrdinalIgnoreCase) ||
            string.Equals(extension, ".xlsx", StringComparison.OrdinalIgnoreCase))
        {
            // Marks the file as a spreadsheet so analysis continues below; the detectors or the
            // dialog replace this value.
            retVal = BkiImportFormat.Unspecified;
        }
        //  ABK-Import
        else if (string.Equals(extension, ".abk8zip", StringComparison.OrdinalIgnoreCase))
        {
            retVal = BkiImportFormat.Abk8Zip;
            _preImportInfo.Add(new BkIndexPreImportInfo { FilePath = filePath });
            return retVal;
        }

        if (retVal != BkiImportFormat.Unspecified)
        {
            return retVal;
        }

        int startRow = 0;

        LengthyOperation lo = new LengthyOperation(_dc, ae);

        DataTable? dtPreImport = null;

        try
        {
            lo.Show();
            lo.ReportProgress($"{filePath} wird analysiert ...");

            // The sheet is read on a worker while the UI thread pumps messages so the progress
            // window stays responsive; dtPreImport and startRow are read only after the loop sees
            // the task completed.
            Task task = Task.Run(() =>
            {
                // setting the parameter allOnlyOneName doesn't make sense because in the preImport phase only the used columns should be imported
                ExcelImportBase excelImport = new ExcelImportBase(ae, _dc.ConfigPrg.UseClosedXmlApi, ExcelImportType.BkIndex);
                dtPreImport = excelImport.OpenExcelFileIntoDataTable(filePath);
                startRow = excelImport.StartRow;
            });

            while (!task.IsCompleted)
            {
                Application.DoEvents();
            }

            lo.Close();
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            throw;
        }

        // A missing or row-less table cannot be classified.
        if (dtPreImport is null || dtPreImport.Rows.Count == 0)
        {
            return BkiImportFormat.Unknown;
        }

        bool forceWechselblatt = false;

        // determine import type
        BkiFormatDeterminer awmGashzDetector = new BkiFormatDeterminer(
            startRow, 2, 6, "Aluminiumwaren", 0, 1);
        BkiFormatDeterminer gmlbHdbhDetector = new BkiFormatDeterminer(
            startRow, 2, 9, "GERÜSTVERLEIHER", 1, 1);
        // Same marker two rows lower than the previous detector; a match here also forces the
        // Wechselblatt flag.
        BkiFormatDeterminer gmlbHdbhDetector2 = new BkiFormatDeterminer(
            startRow, 2, 11, "GERÜSTVERLEIHER", 1, 1);
        // No date cell is given, so a match yields no month and price base 2020.
        BkiFormatDeterminer csvDetector = new BkiFormatDeterminer(
            startRow, 1, 0, "BKI_WS_GS_L");

        if (awmGashzDetector.TestType(dtPreImport, out DateTime? month, out int preisbasis))
        {
            retVal = BkiImportFormat.WmBkvSonderbau;
        }
        else if (gmlbHdbhDetector.TestType(dtPreImport, out month, out preisbasis))
        {
            retVal = BkiImportFormat.WmBkvHochbau;
        }
        else if (gmlbHdbhDetector2.TestType(dtPreImport, out month, out preisbasis))
        {
            retVal = BkiImportFormat.WmBkvHochbau;
            forceWechselblatt = true;
        }
        else if (csvDetector.TestType(dtPreImport, out month, out preisbasis))
        {
            retVal = BkiImportFormat.GesamtCsv;
        }

        // The dialog gets the guessed format (Unknown if no detector matched) together with the
        // detected month and price base; the format returned is the user's choice.
        FormBkiImportTypeConfirmation fbic =
            new FormBkiImportTypeConfirmation(_dc, dtPreImport, filePath, retVal, month, preisbasis);

        // let the user confirm the import format
        if (fbic.ShowDialog() is DialogResult.Cancel)
        {
            return null;
        }

        // Applied after the dialog, so the user's settings cannot clear it for that layout.
        if (forceWechselblatt)
        {
            fbic.PreImportInfo.IsWechselblatt = true;
        }

        _preImportInfo.Add(fbic.PreImportInfo);

        return fbic.SelectedFormat;
    }

    /// <summary>
    /// Dateien einlesen.
    /// </summary>
    private void ImportDataFile(BkiImportFormat inputFormat, AvaError ae)
    {
        // Runs the importer that fits the agreed format, then rebuilds the grid from the result
        // and shows the distinct price bases; failures and cancellation are reported through ae as
        // warnings.
        LengthyOperation lo = new LengthyOperation(_dc, ae);

        try
        {
            lo.Show();

            // Filled by each branch; the values are shown in the price base box, e.g. 2015, 2015,
            // 2020 becomes "2015, 2020".
            Dictionary<string, int> preisbasisMap = [];

            if (inputFormat == BkiImportFormat.Abk8Zip)
            {
                Task task = Task.Run(() =>
                {
                    _bkAi = new BkIndexAbkImport();
                    _bkiColImport = _bkAi.Run(_preImportInfo, ae);
                    // The ABK import yields a single price base under an empty key, taken from the
                    // first imported entry, or 0 if there is none.
                    preisbasisMap.Add("", (_bkiColImport.FirstOrDefault() as BkIndexImport)?.ImportPreisbasis ?? 0);
                });

                while (!task.IsCompleted)
                {
                    // A cancel through ae throws OperationCanceledException here, which the
                    // generic catch reports as a warning.
                    ae.Ct.ThrowIfCancellationRequested();
                    Application.DoEvents();
                }

                // Rethrows a failure of the worker, so the catch blocks below report it.
                task.GetAwaiter().GetResult();
            }
            else if (inputFormat == BkiImportFormat.GesamtCsv ||
                     inputFormat == BkiImportFormat.WmBkvHochbau ||
                     inputFormat == BkiImportFormat.WmBkvSonderbau)
            {
                // The three spreadsheet formats share one importer.
                _bkEi = new BkIndexExcelImport(_dc.ConfigPrg.UseClosedXmlApi, null, ae);

                // check if there are already some models configured
                ExcelImportDataModel? dataModel =
                    _dc.ConfigPrg.ExcelImportDataModels.FirstOrDefault(x => x.Type == ExcelImportType.BkIndex);

                // use the settings from the last import
                if (dataModel is not null)
                {
                    // Preselects the indexes that were active in the last import of this type, as
                    // saved by buttonOkay.
                    _bkEi.Eib.ImportData.SelectedIndexes = dataModel.SelectedIndexes;
                }

                Task task = Task.Run(() =>
                {
                    // The out parameter replaces the empty map created above.
                    _bkiColImport = _bkEi.Run(_preImportInfo, inputFormat, out preisbasisMap);
                });

                while (!task.IsCompleted)
                {
                    ae.Ct.ThrowIfCancellationRequested();
                    Application.DoEvents();
                }

                // Rethrows a failure of the worker, so the catch below reports it.
                task.GetAwaiter().GetResult();
            }

            lo.Close();

            // The grid columns depend on the periods in the imported collection, so the grid is
            // set up only after the import.
            InitDataGridView();
            SetDataGridView();
            textBoxPreisbasis.Text = string.Join(", ", preisbasisMap.Values.Distinct());
        }
        // catch unreadable database files (mdb)
        catch (Win32Exception)
        {
            ae.OnError("Fehlende Komponente", ErrorType.Warning,
                "Um eine Mdb Datei zu lesen muss die Microsoft Access Database Redistributable auf diesem Gerät registriert sein!");
            lo.Close();
        }
        catch (Exception e)
        {
            ae.OnError("BKI-Import", ErrorType.Warning, e.Message);
            lo.Close();
        }
    }

    /// <summary>
    /// Rebuilds every grid row from _bkiColImport in sort-id order, skipping entries that are not
    /// import entries; it is called after an import and after each menu that changes the Aktiv
    /// flags.
    /// </summary>
    private void SetDataGridView()
    {
        dataGridView.DataTable.Rows.Clear();
        dataGridView.DataTable.BeginLoadData();

        foreach (BkIndex bki in _bkiColImport.GetListBySortId())
        {
            if (bki is BkIndexImport bkiI)
            {
                DataRow dr = dataGridView.DataTable.NewRow();
                SetRow(dr, bkiI);
                dataGridView.DataTable.Rows.Add(dr);
            }
        }

        dataGridView.DataTable.EndLoadData();
        dataGridView.PerformFormat();
    }

    /// <summary>
    /// Each item's year-month string must match a period column made from GetColumns in
    /// InitDataGridView; otherwise the DataRow indexer throws.
    /// </summary>
    private void SetRow(DataRow dr, BkIndexImport bki)
    {
        dr["Index"] = bki.Index;
        // The checkbox state comes from Aktiv and is keyed by Index, which links grid changes back
        // to entries.
        dataGridView.SetRowActive(dr, bki.Index, 0, bki.Aktiv);
        dr["Name"] = bki.Name.GetShortString();
        dr["Sachgebiet"] = bki.Name.Sachgebiet;
        dr["LG"] = bki.Name.Lg;
        dr["ULG"] = bki.Name.Ulg;
        dr["Preisanteil"] = bki.Name.Preisanteil;

        foreach (BkIndexItem bi in bki)
        {
            dr[bi.ToYearMonthString()] = bi.Value;
        }
    }

    private void InitDataGridView()
    {
        dataGridView.InitDataTable(_dc.ConfigPrg.UiP);

        List<object> cols =
        [
            DataGridColumnExtensions.AsBool("Aktiv"),
            "Index",
            "Name",
            "Sachgebiet",
            "LG",
            "ULG",
            "Preisanteil"
        ];
        // Adds one decimal column per period in the imported data, after the fixed columns.
        cols.AddRange(_bkiColImport.GetColumns().Select(col => DataGridColumnExtensions.AsDecimal(col)));

        dataGridView.InitDataColumns(cols.ToArray());
        dataGridView.SetCheckboxColumn("Aktiv", true, 1);
        dataGridView.SetHiddenColumn("Index");
        dataGridView.SetColumn("Name", "Name", AvaDataType.Character, 100, true, true, true, false);
        dataGridView.SetColumn("Sachgebiet", "Sachgebiet", AvaDataType.Character, 120, true, true, true, false);
        dataGridView.SetColumn("LG", "LG", AvaDataType.Character, 30, false, true, true, false);
        dataGridView.SetColumn("ULG", "ULG", AvaDataType.Character, 30, false, true, true, false);
        dataGridView.SetColumn("Preisanteil", "Preisanteil", AvaDataType.Character, 60, false, true, true, false);

        foreach (string col in _bkiColImport.GetColumns())
        {
            dataGridView.SetColumnNumber(col, col);
        }

        // Index is the row key, so ChangedRows in the handler below is keyed by Index.
        dataGridView.SetSingleSelect("Index");
        dataGridView.ActiveRowChanged += DataGridViewOnActiveRowChanged;
    }

    private void DataGridViewOnActiveRowChanged(object? sender,
        AvaDataGridView.ActiveRowChangedEventArgs e)
    {
        // Writes each checkbox change back into the entry with that Index; a null value counts as
        // unchecked.
        foreach (KeyValuePair<string, bool?> changedRow in e.ChangedRows)
        {
            ((BkIndexImport)_bkiColImport[changedRow.Key]).Aktiv = changedRow.Value ?? false;
        }
    }

    private void buttonOkay_Click(object? sender, EventArgs e)
    {
        // No-op when the configuration forbids changing price indexes.
        if (_dc.ConfigPrg.DisableChangeBkIndex)
        {
            return;
        }

        List<BkIndex> list = _bkiColImport.Where((b) => b is BkIndexImport { Aktiv: true }).ToList();

        if (list.Count > 0)
        {
            // Passes true for overwriteExisting to the target collection's Merge.
            CommitData(list, true);
            FormUtils.ShowMessageBoxInformation(
                string.Format(Resources.BkIndexExcelImportControl_SuccessImportXData, list.Count));
            ExcelImported?.Invoke(this, new EventArgs());
        }

        // zuletzt verwendeten Daten verwalben
        // um beim nächste Import die zuletzt verwendete Konfiguration zu verwenden
        if (_bkEi is not null)
        {
            // The saved selection is rebuilt from the current Aktiv flags even when nothing was
            // merged; ImportDataFile reads it on the next spreadsheet import.
            _bkEi.Eib.ImportData.SelectedIndexes.Clear();

            foreach (BkIndex bki in _bkiColImport)
            {
                if (((BkIndexImport)bki).Aktiv)
                {
                    _bkEi.Eib.ImportData.SelectedIndexes.Add(bki.Index);
                }
            }

            _dc.ConfigPrg.ExcelImportDataModels.AddOrReplace(_bkEi.Eib.ImportData);
        }
    }

    private void CommitData(List<BkIndex> list, bool overwriteExisting)
    {
        _bkiCol.Merge(list, overwriteExisting);
    }

    private void buttonLoadFile_Click(object? sender, EventArgs e)
    {
        StartImportDataFile();
    }

    /// <summary>
    /// Marks exactly those imported indexes that already exist in the target collection and clears
    /// all others, then redraws the grid.
    /// </summary>
    private void menuAuswahlBekannteBki_Click(object? sender, EventArgs e)
    {
        // DataTable stays null until a load has reached grid setup.
        if (dataGridView.DataTable is null)
        {
            FormUtils.ShowMessageBoxWarning("Es wurden noch keine Daten geladen!");
            return;
        }

        foreach (BkIndex b in _bkiColImport)
        {
            if (b is BkIndexImport bkiI)
            {
                bkiI.Aktiv = _bkiCol.Contains(b.Index);
            }
        }

        SetDataGridView();
    }

    private void menuAuswahlProfilLaden_Click(object? sender, EventArgs e)
    {
        if (dataGridView.DataTable is null)
        {
            FormUtils.ShowMessageBoxWarning("Es wurden noch keine Daten geladen!");
            return;
        }

        openFileDialogProfile.InitialDirectory = Globals.PathBkIndex;
        openFileDialogProfile.Filter = $@"{Resources.BkIndexImportControl_ImportConfigFiles} (*.bkiImport)|*.bkiImport";
        if (DialogResult.Cancel == openFileDialogProfile.ShowDialog())
        {
            return;
        }

        if (!File.Exists(openFileDialogProfile.FileName))
        {
            FormUtils.ShowMessageBoxError("Ungültiger BKI-Import-Config-Dateipfad!");
            return;
        }

        AvaError ae = new AvaError("BKI-Import-Config laden");
        // Yields the index strings stored in the profile.
        List<string> bkiImportConfig = FileHandlerBki.LoadFromImportFile(openFileDialogProfile.FileName!,ae);

        // The profile's selection is applied only when this call returns true.
        if (ae.ShowReportWhenError(_dc, "Fehler beim Laden der BKI-Import-Config"))
        {
            foreach (BkIndex b in _bkiColImport)
            {
                if (b is BkIndexImport bkiI)
                {
                    // Indexes missing from the profile are cleared, so the selection is replaced
                    // rather than extended.
                    bkiI.Aktiv = bkiImportConfig.Contains(b.Index);
                }
            }

            SetDataGridView();
            FormUtils.ShowMessageBoxInformation("Profil geladen!");
        }
    }

    private void menuAuswahlProfilSpeichern_Click(object? sender, EventArgs e)
    {
        if (_dc.ConfigPrg.DisableChangeBkIndex)
        {
            return;
        }

        if (dataGridView.DataTable is null)
        {
            FormUtils.ShowMessageBoxWarning("Es wurden noch keine Daten geladen!");
            return;
        }

        saveFileDialogProfile.InitialDirectory = Globals.PathBkIndex;
        saveFileDialogProfile.Filter = $@"{Resources.BkIndexImportControl_ImportConfigFiles} (*.bkiImport)|*.bkiImport";
        saveFileDialogProfile.FileName = "default.bkiImport";
        if (DialogResult.Cancel == saveFileDialogProfile.ShowDialog())
        {
            return;
        }

        AvaError ae = new AvaError("BKI-Import-Config speichern");
        // Path.Combine returns the second path unchanged when it is rooted, so a full path chosen
        // in the dialog is used as-is. The profile stores the Index values of the active imported
        // entries.
        FileHandlerBki.SaveToImportFile(Path.Combine(Globals.PathBkIndex,saveFileDialogProfile.FileName),_bkiColImport
            .Where(bk => bk is BkIndexImport { Aktiv: true })
            .Select(b => b.Index).ToList(),ae);
        ae.ShowReportWhenError(_dc,"Fehler beim Speichern der BKI-Import-Config");
    }

    /// <summary>
    /// Identifies a layout by an expected text in one cell and can derive the stand month and price
    /// base from a second cell; every row offset is relative to the sheet's start row.
    /// </summary>
    public class BkiFormatDeterminer
    {
        private readonly int _startRow;
        private readonly int _col;
        private readonly int _row;
        private readonly string _value;
        private readonly int? _colDate;
        private readonly int? _rowDate;

        public BkiFormatDeterminer(int startRow, int col, int row, string value, int? colDate = null,
            int? rowDate = null)
        {
            _startRow = startRow;
            _col = col;
            _row = row;
            _value = value;
            _colDate = colDate;
            _rowDate = rowDate;
        }

        public bool TestType(DataTable dt, out DateTime? month, out int preisbasis)
        {
            // Bounds checks on the marker cell; the text comparison ignores case.
            if (dt.Rows.Count > _row + _startRow &&
                dt.Columns.Count > _col &&
                string.Equals(dt.Rows[_row + _startRow][_col].ToString(), _value, StringComparison.OrdinalIgnoreCase))
            {
                month = null;

                if (_colDate.HasValue && _rowDate.HasValue)
                {
                    string? dateText = dt.Rows[_rowDate.Value + _startRow][_colDate.Value]?.ToString();

                    if (!string.IsNullOrEmpty(dateText))
                    {
                        // Strips a six-character "STAND:" prefix, e.g. "Stand: 01.März 2023"
                        // becomes "01.März 2023", which then parses with German month names in the
                        // format "dd.MMMM yyyy".
                        if (dateText.StartsWith("STAND:", StringComparison.OrdinalIgnoreCase))
                        {
                            dateText = dateText.Substring(6).Trim();
                        }

                        if (DateTime.TryParseExact(dateText, "dd.MMMM yyyy", new CultureInfo("de-AT"),
                                DateTimeStyles.None, out DateTime parsed))
                        {
                            month = parsed;
                        }
                    }
                }

                // A date that is missing or cannot be parsed leaves month null, which gives the
                // default price base.
                preisbasis = GetPreisBasis(month);
                return true;
            }

            // 2020 is returned with false as the default when the marker does not match.
            preisbasis = 2020;
            month = null;
            return false;
        }

        /// <summary>
        /// Returns the last multiple of five strictly before the year: 2023 gives 2020, 2025 gives
        /// 2020 rather than 2025, 2026 gives 2025, and no month gives 2020.
        /// </summary>
        private static int GetPreisBasis(DateTime? month)
        {
            if (month.HasValue)
            {
                int year = month.Value.Year;
                int basis = year / 5 * 5;

                if (year % 5 == 0)
                {
                    basis -= 5;
                }

                return basis;
            }

            return 2020;
        }
    }
}
