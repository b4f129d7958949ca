/*
 * A WinForms dialog that reads Mengen from an exchange file and turns the chosen ones into entries
 * for one Leistungszeitraum of the current Aufmaß. On load it opens the file, initialises the
 * importer and runs a pre-import, showing the file's short info. The first OK click runs the full
 * import on the thread pool. It keeps only Ungeteilte Positionen and Folgepositionen whose Einheit
 * is set both in the file and in the matching project position, and lists them in a grid. The
 * second OK click reads the grid back into ImportedEntries. The _importComplete flag switches the
 * OK button between these two roles. Progress from the shared AvaError reaches the UI through
 * ProgressChanged, which marshals onto the UI thread with Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.ExchangeUi;
using DevExpress.XtraEditors;



#nullable disable

namespace AVAAbrechnung.UiControls;

/// <summary>
/// Dialog for importing Abrechnungsmengen from an exchange file (LV/PreisSpiegel) for an Aufmaßzeitraum.
/// </summary>
/// <remarks>
/// Import flow:
/// 1. Open file → init importer → pre-import
/// 2. Parse → collect Ungeteilte Positionen and Folgepositionen with a set Einheit
/// 3. Show them in a grid with Menge + Aktiv checkbox
/// 4. On OK: collect the active Mengen as entries for the selected Leistungszeitraum
/// </remarks>
public class FormAbrechnungsmengenOnLvImport : AvaForm
{
    // =========================================================================
    // FIELDS
    // =========================================================================

    /// <summary>Active LV importer instance.</summary>
    LvImporter _lvImporter;

    /// <summary>
    /// Target project: imported positions are matched to its Positions by PosIndex, and its LzCol
    /// and CurrentAz feed the selector and the new entries.
    /// </summary>
    private readonly AbreProjectData _abreData;

    /// <summary>Params import to control the LV to AVA import.</summary>
    private ImportParams _importParams;
    /// <summary>
    /// The import step currently being awaited; buttonCancel_Click checks whether it has finished
    /// to decide between closing and blocking the close.
    /// </summary>
    private Task _importTask;
    /// <summary>
    /// True only while the Load handler runs; InitImporter skips the Excel mapping dialog during
    /// this time.
    /// </summary>
    private bool _formIsLoading;
    /// <summary>
    /// Set when Cancel is pressed while a task runs. The button's DialogResult.Cancel would close
    /// the dialog, so FormLvImport_FormClosing consumes this flag once to veto that close.
    /// </summary>
    private bool _cancelClose;
    /// <summary>
    /// Shared error and progress collector for pre-import, init and import; it is cleared before
    /// each run.
    /// </summary>
    private AvaError _ae;
    /// <summary>
    /// Rows built from the last import; they fill the grid and are searched again by PosIndex in
    /// ConfirmImport.
    /// </summary>
    private List<OnLvImportRow> _importRows;
    /// <summary>
    /// False while OK still has to start the import; ImportDone sets it after a successful run, and
    /// choosing a new file resets it.
    /// </summary>
    private bool _importComplete;

    private IContainer components;
    private AvaButton buttonErrorReport;
    private SydanixTextBox textBoxErrorProtocol;
    private StatusStrip statusStripLvImport;
    private ToolStripProgressBar toolStripProgressBar;
    private ToolStripStatusLabel toolStripStatusLabel;
    private AvaButton buttonOK;
    private AvaButton buttonCancel;
    private OpenFileDialog openFileDialog;
    private ShortInfoDtr shortInfoDisplay;
    private TableLayoutPanel tableLayoutPanel;
    private TableLayoutPanel tableLayoutPanelaActionBar;
    private FolderBrowserDialog folderBrowserDialog;
    private AvaDataGridView dataGridView;
    private LzSelector lzSelector;

    private static string UiText(string key)
    {
        // Creates a new resource manager on every call and looks up the localized string by key.
        return new ComponentResourceManager(typeof(FormAbrechnungsmengenOnLvImport)).GetString(key);
    }


    // =========================================================================
    // PROPERTIES
    // =========================================================================

    /// <summary>
    /// The confirmed import entries: position references with their Mengen and Leistungszeitraum.
    /// Populated after the user confirms the import.
    /// </summary>
    public AzMengenEntryCol ImportedEntries { get; private set; }


    // =========================================================================
    // CONSTRUCTOR
    // =========================================================================

    public FormAbrechnungsmengenOnLvImport(DataControl dc, AbreProjectData abreData, string file = null)
        : base(dc, null, false)
    {
        InitializeComponent();
        // Keeps the window invisible while Load may still show a file dialog or close the form;
        // Load raises the opacity afterwards.
        Opacity = 0;
        _abreData = abreData;
        InitForm(dc, file);
    }

    private void InitForm(DataControl dc, string file)
    {
        _importTask = null;
        // Parameters are bound to the project's positions with CpaIdentNr as the starting format.
        // A null file leaves FilePath empty, so OpenFile asks for a file.
        _importParams = ImportParams.InitImportParams(dc, _abreData.Positions, DataExchangeFileFormat.CpaIdentNr);
        _importParams.FilePath = file;
        _cancelClose = false;
        _importComplete = false;
        _importRows = new List<OnLvImportRow>();
        _ae = new AvaError(Properties.Resources.FormLvImportAbre_PrefixLvImport);
        // Every progress report from the importer is routed to ProgressChanged.
        _ae.InitProgressReport(ProgressChanged);
        _ae.InitCancelPossibility(null);
        // Lets AvaError drive the Cancel and error-report buttons itself.
        _ae.InitExternalHandlingForm(new AeFormCallback(Dc, buttonCancel, buttonErrorReport));
    }


    // =========================================================================
    // EVENTS
    // =========================================================================

    private void FormLvImport_Load(object sender, EventArgs e)
    {
        // Set before OpenFile so that opening an Excel file here does not pop up the
        // column-mapping dialog.
        _formIsLoading = true;
        _ae.Clear();

        if (!OpenFile(_ae))
        {
            // Close is requested when no file could be opened, but the rest of the setup below
            // still runs.
            Close();
        }

        Opacity = 100;
        shortInfoDisplay.InitControl(Dc, _abreData, ShortInfoDtr.Mode.Simplified);
        lzSelector.InitControl(Dc, _abreData.LzCol);
        // Defaults to the current month; ImportDone later moves it to the Preisbasis month when
        // the file has a valid one.
        lzSelector.SetLz(new LeistungsZeitraum(DateTime.Now.Year, DateTime.Now.Month));
        InitDataGridView();
        SetForm();
        _formIsLoading = false;
    }

    /// <summary>
    /// Returns false when the file dialog is cancelled, or when initialisation fails and the
    /// importer is not Excel. An Excel importer returns true right away without a pre-import.
    /// Otherwise the pre-import runs, its exception is logged into ae, and OK is enabled only when
    /// ae is still successful.
    /// </summary>
    private bool OpenFile(AvaError ae)
    {
        // If no file path is set, show file dialog
        if (string.IsNullOrEmpty(_importParams.FilePath))
        {
            FormUtils.SetFileDialogLvToNorm(openFileDialog, "Datei wählen", _importParams);
            if (openFileDialog.ShowDialog() != DialogResult.OK) return false;
            _importParams.FilePath = openFileDialog.FileName;
        }

        // Perform pre-import
        InitImporter(ae);
        // This condition leaves early for three cases: an init error, a null importer, or an Excel
        // importer. Only the Excel case counts as success.
        if (!ae.ShowReportWhenError(Dc, Properties.Resources.FormLvImportAbre_ErrorInitializingImporter) ||
            _lvImporter == null || _lvImporter is LvExcelImport)
            return _lvImporter is LvExcelImport;

        try { _lvImporter.RunPreImport(); }
        catch (Exception e) { ae.OnError(_importParams.FilePath, ErrorType.Error, e.Message); }

        // A failed pre-import marks the file as not importable and disables OK until another file
        // is chosen.
        _importParams.NoImportPossible = !ae.IsSuccessful();
        buttonOK.Enabled = !_importParams.NoImportPossible;
        ae.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol);
        shortInfoDisplay.ShowShortInfo(_importParams);
        Text = UiText("ImportTitle") + " " + _importParams.FilePath;
        return true;
    }

    private void SetForm()
    {
        Text = UiText("ImportTitle") + " " + _importParams.FilePath;
        // The short-info panel is only shown for CpaIdentNr files.
        SetShortInfoDisplay(_importParams.FileFormat == DataExchangeFileFormat.CpaIdentNr);
    }

    private void SetShortInfoDisplay(bool set)
    {
        // Collapses row 0 to zero height and removes the control, so the other rows take the
        // space; otherwise it restores the baseline height and re-adds the control.
        tableLayoutPanel.RowStyles[0].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, 0) : 0;
        if (!set && tableLayoutPanel.Controls.Contains(shortInfoDisplay))
            tableLayoutPanel.Controls.Remove(shortInfoDisplay);
        else if (set && !tableLayoutPanel.Controls.Contains(shortInfoDisplay))
            tableLayoutPanel.Controls.Add(shortInfoDisplay);
    }

    private void SaveForm()
    {
        // Clears ImportLv on the shared parameters before every import or file change.
        _importParams.ImportLv = false;
    }

    // =========================================================================
    // USER INTERFACE
    // =========================================================================

    /// <summary>
    /// Import is started. The LV is read in and the positions carrying Mengen are collected.
    /// Once the import is complete, the same button confirms the selection.
    /// </summary>
    private async void buttonOK_Click(object sender, EventArgs e)
    {
        // The outer catch shows any unexpected error in a message box, because nothing awaits an
        // async void handler.
        try
        {
            // Second phase: the grid is already filled, so OK now confirms the selection instead
            // of importing again.
            if (_importComplete)
            {
                ConfirmImport();
                return;
            }

            _ae.Clear();
            SaveForm();
            // The file dialog is only offered again when no path is set; cancelling it aborts the
            // click.
            if (string.IsNullOrEmpty(_importParams.FilePath) && !OpenFile(_ae)) return;
            SetFormImportStart();

            _ae.Report(2, string.Format(Properties.Resources.FormLvImportAbre_InitalizingImportOfFileX, _importParams.FilePath));
            // Marquee while initialising, since that step reports no percentages; it switches back
            // to continuous before the actual import.
            toolStripProgressBar.Style = ProgressBarStyle.Marquee;

            Exception exception = null;
            try
            {
                _importTask = InitImporterAsync(_ae);
                await _importTask;
                // A null importer means initialisation failed or the Excel mapping dialog was not
                // confirmed; the form goes back to idle without an import.
                if (_lvImporter == null) { SetFormImportDone(false); return; }
            }
            catch (Exception exc) { _ae.OnError(Properties.Resources.FormLvImportAbre_PrefixLvImport, ErrorType.Error, exc.Message); }

            toolStripProgressBar.Style = ProgressBarStyle.Continuous;
            // ShowReportWhenError returns false when errors were collected, and the import is then
            // not started.
            if (!_ae.ShowReportWhenError(Dc, Properties.Resources.FormLvImportAbre_ErrorInitializingImporter))
            { SetFormImportDone(false); return; }

            _ae.Report(10, string.Format(Properties.Resources.FormLvImportAbre_StartingImportOfFileX, _importParams.FilePath));
            _ae.Report(Properties.Resources.FormLvImportAbre_PrefixLvImport, MsgTypeId.Output_Beginning,
                "Starte Mengenimport aus: " + System.IO.Path.GetFileName(_importParams.FilePath));
            try
            {
                _importTask = RunImportAsync(_ae);
                await _importTask;
            }
            catch (Exception exc) { exception = exc; }

            // ImportDone also runs when the import threw, so the importer is always finished and
            // the failure is reported.
            ImportDone(_ae, exception);
            // Counts as success only when nothing was thrown and ae holds no errors.
            SetFormImportDone(exception == null && _ae.IsSuccessful());
        }
        catch (Exception ex)
        {
            FormUtils.ShowMessageBoxError(ex.Message);
        }
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        // No task, or a finished one, closes the dialog. A running task only sets the flag that
        // vetoes the close triggered by the button's DialogResult.
        if (_importTask is { IsCompleted: false }) _cancelClose = true;
        else Close();
    }

    private void SetFormImportStart()
    {
        buttonErrorReport.Visible = false;
        toolStripProgressBar.Visible = true;
        buttonCancel.Text = Properties.Resources.FormLvImportAbre_ButtonCancel;
        textBoxErrorProtocol.Clear();
        buttonOK.Enabled = false;
        toolStripStatusLabel.Text = "";
        toolStripProgressBar.MarqueeAnimationSpeed = 40;
        // Sets the marquee speed, but the style stays continuous until buttonOK_Click switches to
        // marquee for the init step.
        toolStripProgressBar.Style = ProgressBarStyle.Continuous;
    }


    // =========================================================================
    // EVENTS
    // =========================================================================

    private void FormLvImport_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Vetoes exactly one close after a Cancel during a running task, then resets the flag.
        if (!_cancelClose) return;
        e.Cancel = true;
        _cancelClose = false;
    }


    // =========================================================================
    // LV-EINLESEN
    // =========================================================================

    /// <summary>
    /// Initialises the LV importer asynchronously.
    /// </summary>
    private async Task InitImporterAsync(AvaError ae)
    {
        // The token only stops the task if cancellation was already requested before it starts. A
        // cancellation is logged into ae instead of being thrown, while other exceptions reach the
        // caller's catch.
        Task initTask = Task.Run(() => InitImporter(ae), ae.Ct);
        try { await initTask; }
        catch (OperationCanceledException e)
        { ae.OnError(Properties.Resources.FormLvImportAbre_PrefixLvImport, ErrorType.Error, e.Message); }
    }

    private void InitImporter(AvaError ae)
    {
        ae.Title = string.Format(Properties.Resources.FormLvImportAbre_TitleLvImportFileX, _importParams.FilePath);
        _lvImporter = LvImporter.InitialiseLvImporter(Dc, _importParams, ae);
        // An Excel file needs a column mapping from the user. This code runs on a pool thread
        // here, so Invoke shows the dialog on the UI thread. Any result other than OK sets
        // _lvImporter to null, which buttonOK_Click treats as an abort.
        if (_lvImporter is LvExcelImport excelImport && !_formIsLoading)
        {
            Invoke(new Action(() =>
            {
            using (FormLvExcelImport form = new (Dc, _importParams.FilePath, excelImport, ae))
            {
                if (form.ShowDialog(this) != DialogResult.OK) _lvImporter = null;
            }
            }));
        }
    }

    /// <summary>
    /// Runs the full LV import pipeline asynchronously.
    /// </summary>
    private async Task RunImportAsync(AvaError ae)
    {
        // Same pattern as InitImporterAsync: the full run happens off the UI thread, and a
        // cancellation ends up as an error in ae.
        Task importTask = Task.Run(() => _lvImporter.Run(), ae.Ct);
        try { await importTask; }
        catch (OperationCanceledException e)
        { ae.OnError(Properties.Resources.FormLvImportAbre_PrefixLvImport, ErrorType.Error, e.Message); }
    }

    private void ProgressChanged(object sender, EventArgs e)
    {
        // Reports may arrive from pool threads, so all control updates below go through Invoke.
        if (sender is not AvaError.Progress<AeProgress> progress) return;

        Invoke(new Action(() =>
        {
            // Percentage 100 writes the message into the protocol between separator lines, as with
            // the completion message from ImportDone. Start, beginning and finished messages
            // become plain protocol lines. Any other message except Warning_DefaultSpGueltigkeit
            // updates the status label, and the bar as well when the percentage is not below 0.
            // For example, the report at 10 in buttonOK_Click moves the bar to 10.
            if (progress.Value.Percentage == 100)
            {
                textBoxErrorProtocol.AppendText(@"------------------------------------------------" + "\r\n" + progress.Value.DisplayMessage + "\r\n------------------------------------------------" + "\r\n");
                textBoxErrorProtocol.Update();
            }
            else if (progress.Value.Id == MsgTypeId.Function_Start ||
                     progress.Value.Id == MsgTypeId.Output_Beginning ||
                     progress.Value.Id == MsgTypeId.Output_Finished)
            {
                textBoxErrorProtocol.AppendText(progress.Value.DisplayMessage + "\r\n");
                textBoxErrorProtocol.Update();
            }
            else if (progress.Value.Id != MsgTypeId.Warning_DefaultSpGueltigkeit)
            {
                if (progress.Value.Percentage > -1)
                    toolStripProgressBar.Value = progress.Value.Percentage;
                toolStripStatusLabel.Text = progress.Value.DisplayMessage;
                statusStripLvImport.Update();
            }
        }));
    }

    /// <summary>
    /// Called after import completes. Shows error report if errors occurred;
    /// otherwise fills the data grid and turns the OK button into the Confirm button.
    /// </summary>
    private void ImportDone(AvaError ae, Exception ex)
    {
        // The importer is finished before its outcome is checked.
        _lvImporter.Done();

        if (!ae.IsEmpty())
        {
            ae.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol);
            buttonErrorReport.Visible = true;
        }

        // On failure _importComplete stays false and OK stays enabled, so another click starts the
        // import again.
        if (ex != null || !ae.IsSuccessful() || _lvImporter?.Project == null)
        {
            FormUtils.ShowMessageBoxError(Properties.Resources.FormLvImportAbre_ErrorImportingLv + "\r\n" + (ex?.Message ?? ""));
            toolStripStatusLabel.Text = Properties.Resources.FormLvImportAbre_labelErrorImport;
            buttonOK.Enabled = true;
            return;
        }

        AvaDateTime preisbasis = _lvImporter.Project.Kenndaten.PreisbasisDate;
        // Presets the Leistungszeitraum to the year and month of the file's Preisbasis; the user
        // can still change it before confirming.
        if (preisbasis.IsValid())
            lzSelector.SetLz(new LeistungsZeitraum(preisbasis.Year, preisbasis.Month));

        BuildImportRows();
        PopulateGrid();
        _ae.Report(100, $"Mengenimport abgeschlossen: {_importRows.Count} Positionen eingelesen");
        _importComplete = true;
        // From now on the OK button confirms instead of importing.
        buttonOK.Text = Properties.Resources.FormLvImportAbre_ButtonConfirm;
    }

    private void SetFormImportDone(bool success)
    {
        buttonCancel.Text = Properties.Resources.FormLvImportAbre_buttonClose;
        // OK is re-enabled for both outcomes, either to retry or to confirm.
        buttonOK.Enabled = true;
        toolStripProgressBar.Style = ProgressBarStyle.Continuous;
        toolStripProgressBar.Visible = false;
        toolStripStatusLabel.Text = success
            ? string.Format(Properties.Resources.FormLvImportAbre_FileXImportedSuccessfully, _importParams.FilePath)
            : "Fehler beim Import";
        FormUtils.HighlightTextbox(textBoxErrorProtocol, success);
    }


    // =========================================================================
    // DATA GRID
    // =========================================================================

    private void InitDataGridView()
    {
        // The hidden Index column carries the PosIndex, which maps each grid row back to its
        // import row.
        dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
        dataGridView.InitDataColumns(
            "Index",
            "Aktiv".AsBool(),
            "Position",
            "Stichwort",
            "Menge".AsDecimal(),
            "Einheit");
        dataGridView.SetHiddenColumn("Index");
        dataGridView.SetCheckboxColumn("Aktiv", true, 0, false, null, "", 40, true, false);
        dataGridView.SetColumn("Position", Properties.Resources.FormAbrechnungsmengenOnLvImport_ColPosition, AvaDataType.String,
            _abreData.Positions.GetPosNumberDisplayLength(Dc.ConfigPrg.UiP, PosTyp.Folgeposition, Properties.Resources.FormAbrechnungsmengenOnLvImport_ColPosition),
            false, true, true, false);
        dataGridView.SetColumn("Stichwort", Properties.Resources.FormAbrechnungsmengenOnLvImport_ColStichwort, AvaDataType.String, 120, true, true, true, false);
        dataGridView.SetColumnNumber("Menge", Properties.Resources.FormAbrechnungsmengenOnLvImport_ColMenge, AvaDataType.Decimal, 12, false, DataGridViewContentAlignment.MiddleRight, true, false, "");
        dataGridView.SetColumn("Einheit", Properties.Resources.FormAbrechnungsmengenOnLvImport_ColEinheit, AvaDataType.String, new[] { "Pausch" }, false, true, true);
        dataGridView.SetColumnVisibility("Index", false);
    }

    /// <summary>
    /// A row is added only for Ungeteilte Positionen and Folgepositionen that have an Einheit and
    /// resolve to an AbrePosition with an Einheit in the project. For example, a Folgeposition
    /// whose Menge sums to 0 still gets a row, but it starts unchecked.
    /// </summary>
    private void BuildImportRows()
    {
        _importRows = new List<OnLvImportRow>();
        if (_lvImporter?.Project?.Positions == null) return;

        foreach (Position imp in _lvImporter.Project.Positions)
        {
            if (imp.Typ != PosTyp.UngeteiltePosition && imp.Typ != PosTyp.Folgeposition) continue;
            if (!imp.Einheit.IsSet()) continue;

            AbrePosition posRef = _abreData.Positions[imp.PosIndex] as AbrePosition;
            if (posRef == null || !posRef.Einheit.IsSet()) continue;

            // A missing Menge counts as 0; otherwise the Menge is summed in the imported Einheit
            // with the default calculation rounding.
            decimal impMenge = imp.Menge?.GetSum(imp.Einheit, LanbeVio.Config.Settings.SettingsMengenRounding.DefaultCalcRounding) ?? 0;

            _importRows.Add(new OnLvImportRow
            {
                PosRef = posRef,
                Aktiv = impMenge != 0,
                Menge = impMenge,
                Position = posRef.PrintPosNumber(false),
                Stichwort = posRef.Stichwort,
                Einheit = EinheitClass.ToString(posRef.Einheit, false),
            });
        }
    }

    private void PopulateGrid()
    {
        // Clears the rows first, so repeated imports do not pile up rows.
        dataGridView.DataTable.Rows.Clear();
        dataGridView.DataTable.BeginLoadData();

        foreach (OnLvImportRow row in _importRows)
        {
            DataRow r = dataGridView.DataTable.NewRow();
            r["Index"] = row.PosRef.PosIndex;
            r["Aktiv"] = row.Aktiv;
            r["Position"] = row.Position;
            r["Stichwort"] = row.Stichwort;
            r["Menge"] = row.Menge;
            r["Einheit"] = row.Einheit;
            dataGridView.DataTable.Rows.Add(r);
        }

        dataGridView.DataTable.EndLoadData();
    }

    /// <summary>
    /// Reads the grid, not _importRows, so the user's changes to Aktiv and Menge are what count.
    /// Each checked row is mapped back by its Index to the first import row with that PosIndex.
    /// Rows with a Menge of 0 are dropped even when checked. For example, two checked rows with 5
    /// and 0 give one entry.
    /// </summary>
    private void ConfirmImport()
    {
        LeistungsZeitraum lz = lzSelector.Value;
        string sourceFile = System.IO.Path.GetFileName(_importParams.FilePath);

        ImportedEntries = new AzMengenEntryCol();
        int colIdx = dataGridView.GetColumnIndex("Menge");

        for (int r = 0; r < dataGridView.Rows.Count; r++)
        {
            DataGridViewRow gridRow = dataGridView.Rows[r];
            if (gridRow.Cells["Aktiv"].Value is not true) continue;

            string posIndex = gridRow.Cells["Index"].Value?.ToString();
            OnLvImportRow importRow = _importRows.FirstOrDefault(x => x.PosRef.PosIndex == posIndex);
            if (importRow == null) continue;

            decimal menge = (decimal)dataGridView[colIdx, r].Value;
            if (menge == 0) continue;

            // Every entry gets the same Leistungszeitraum, the index of the current Aufmaß and the
            // source file name as its text.
            ImportedEntries.Add(new AzMengenEntry
            {
                PosRef = importRow.PosRef,
                IstMenge = menge,
                Lz = lz,
                AzIndex = _abreData.CurrentAz.Index,
                Text = sourceFile
            });
        }

        // A result of OK tells the caller that ImportedEntries is filled.
        DialogResult = DialogResult.OK;
        Close();
    }

    // =========================================================================
    // SHORTINFO DISPLAY EVENTS
    // =========================================================================

    private void shortInfoDisplay_ButtonFileClick(object sender, EventArgs e)
    {
        _ae.Clear();
        SaveForm();
        // Clearing the path makes OpenFile show the file dialog and resets the dialog to its
        // start-import state.
        _importParams.FilePath = "";
        _importComplete = false;
        buttonOK.Text = Properties.Resources.FormLvImportAbre_ButtonStartImport;
        OpenFile(_ae);
        SetForm();
    }


    // =========================================================================
    // DESIGNER
    // =========================================================================

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Row 0 holds the short info, row 1 the Leistungszeitraum selector, and the grid and protocol
    /// split the rest two to one. AcceptButton and CancelButton send Enter and Escape to the
    /// two-phase OK handler and to the cancel logic.
    /// </summary>
    private void InitializeComponent()
    {
        openFileDialog = new OpenFileDialog();
        buttonOK = new AvaButton();
        buttonCancel = new AvaButton();
        tableLayoutPanel = new TableLayoutPanel();
        tableLayoutPanelaActionBar = new TableLayoutPanel();
        buttonErrorReport = new AvaButton();
        shortInfoDisplay = new ShortInfoDtr();
        textBoxErrorProtocol = new SydanixTextBox();
        dataGridView = new AvaDataGridView();
        lzSelector = new LzSelector();
        statusStripLvImport = new StatusStrip();
        toolStripProgressBar = new ToolStripProgressBar();
        toolStripStatusLabel = new ToolStripStatusLabel();
        folderBrowserDialog = new FolderBrowserDialog();
        tableLayoutPanel.SuspendLayout();
        tableLayoutPanelaActionBar.SuspendLayout();
        ((ISupportInitialize)dataGridView).BeginInit();
        statusStripLvImport.SuspendLayout();
        SuspendLayout();
        // 
        // buttonOK
        // 
        buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonOK.Location = new Point(377, 3);
        buttonOK.Name = "buttonOK";
        buttonOK.Role = ButtonRole.Primary;
        buttonOK.TabIndex = 1;
        buttonOK.Text = "Starte Einlesen";
        buttonOK.UseVisualStyleBackColor = true;
        buttonOK.Click += buttonOK_Click;
        // 
        // buttonCancel
        // 
        buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Location = new Point(483, 3);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 36;
        buttonCancel.Text = "Schließen";
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += buttonCancel_Click;
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 1;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.Controls.Add(tableLayoutPanelaActionBar, 0, 4);
        tableLayoutPanel.Controls.Add(shortInfoDisplay, 0, 0);
        tableLayoutPanel.Controls.Add(textBoxErrorProtocol, 0, 3);
        tableLayoutPanel.Controls.Add(dataGridView, 0, 2);
        tableLayoutPanel.Controls.Add(lzSelector, 0, 1);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 5;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 125F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 66.666664F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.Size = new Size(586, 461);
        tableLayoutPanel.TabIndex = 45;
        // 
        // tableLayoutPanelaActionBar
        // 
        tableLayoutPanelaActionBar.ColumnCount = 3;
        tableLayoutPanelaActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelaActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146F));
        tableLayoutPanelaActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelaActionBar.Controls.Add(buttonErrorReport, 0, 0);
        tableLayoutPanelaActionBar.Controls.Add(buttonOK, 1, 0);
        tableLayoutPanelaActionBar.Controls.Add(buttonCancel, 2, 0);
        tableLayoutPanelaActionBar.Dock = DockStyle.Fill;
        tableLayoutPanelaActionBar.Location = new Point(0, 431);
        tableLayoutPanelaActionBar.Margin = new Padding(0);
        tableLayoutPanelaActionBar.Name = "tableLayoutPanelaActionBar";
        tableLayoutPanelaActionBar.RowCount = 1;
        tableLayoutPanelaActionBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelaActionBar.Size = new Size(586, 30);
        tableLayoutPanelaActionBar.TabIndex = 1;
        // 
        // buttonErrorReport
        // 
        buttonErrorReport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        buttonErrorReport.Location = new Point(3, 3);
        buttonErrorReport.Name = "buttonErrorReport";
        buttonErrorReport.TabIndex = 40;
        buttonErrorReport.Text = "Protokoll ...";
        buttonErrorReport.UseVisualStyleBackColor = true;
        buttonErrorReport.Visible = false;
        // 
        // shortInfoDisplay
        // 
        shortInfoDisplay.Dock = DockStyle.Fill;
        shortInfoDisplay.Location = new Point(0, 0);
        shortInfoDisplay.Margin = new Padding(0);
        shortInfoDisplay.MinimumSize = new Size(0, 0);
        shortInfoDisplay.Name = "shortInfoDisplay";
        shortInfoDisplay.Size = new Size(586, 125);
        shortInfoDisplay.TabIndex = 44;
        shortInfoDisplay.ButtonFileClick += shortInfoDisplay_ButtonFileClick;
        // 
        // textBoxErrorProtocol
        // 
        textBoxErrorProtocol.Dock = DockStyle.Fill;
        textBoxErrorProtocol.Location = new Point(3, 342);
        textBoxErrorProtocol.Multiline = true;
        textBoxErrorProtocol.Name = "textBoxErrorProtocol";
        textBoxErrorProtocol.ReadOnly = true;
        textBoxErrorProtocol.TabIndex = 39;
        textBoxErrorProtocol.TabStop = false;
        // 
        // dataGridView
        // 
        dataGridView.AllowUserToAddRows = false;
        dataGridView.AllowUserToDeleteRows = false;
        dataGridView.AllowUserToResizeColumns = false;
        dataGridView.AllowUserToResizeRows = false;
        dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridView.Dock = DockStyle.Fill;
        dataGridView.EnableCompactMode = false;
        dataGridView.Location = new Point(3, 158);
        dataGridView.MultiSelect = false;
        dataGridView.Name = "dataGridView";
        dataGridView.RowHeadersVisible = false;
        dataGridView.SelectedIndex = "";
        dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
        dataGridView.Size = new Size(580, 178);
        dataGridView.TabIndex = 45;
        dataGridView.VirtualMode = true;
        // 
        // lzSelector
        // 
        lzSelector.Font = new Font("Segoe UI", 9.5F);
        lzSelector.HideButton = false;
        lzSelector.Location = new Point(3, 128);
        lzSelector.Name = "lzSelector";
        lzSelector.Size = new Size(269, 24);
        lzSelector.TabIndex = 46;
        // 
        // statusStripLvImport
        // 
        statusStripLvImport.Items.AddRange(new ToolStripItem[] { toolStripProgressBar, toolStripStatusLabel });
        statusStripLvImport.Location = new Point(0, 461);
        statusStripLvImport.Name = "statusStripLvImport";
        statusStripLvImport.Padding = new Padding(1, 0, 16, 0);
        statusStripLvImport.Size = new Size(586, 22);
        statusStripLvImport.TabIndex = 38;
        statusStripLvImport.Text = "statusStrip1";
        // 
        // toolStripProgressBar
        // 
        toolStripProgressBar.Alignment = ToolStripItemAlignment.Right;
        toolStripProgressBar.Name = "toolStripProgressBar";
        toolStripProgressBar.Size = new Size(117, 18);
        toolStripProgressBar.Style = ProgressBarStyle.Continuous;
        toolStripProgressBar.Visible = false;
        // 
        // toolStripStatusLabel
        // 
        toolStripStatusLabel.Name = "toolStripStatusLabel";
        toolStripStatusLabel.Size = new Size(63, 17);
        toolStripStatusLabel.Text = "SYDANIX - AVA";
        // 
        // folderBrowserDialog
        // 
        folderBrowserDialog.Description = "PreisSpiegel-Ordner wählen...";
        folderBrowserDialog.ShowNewFolderButton = false;
        // 
        // FormAbrechnungsmengenOnLvImport
        // 
        AcceptButton = buttonOK;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(586, 483);
        Controls.Add(tableLayoutPanel);
        Controls.Add(statusStripLvImport);
        HelpButton = true;
        Margin = new Padding(2);
        MaximizeBox = false;
        MinimizeBox = false;
        MinimumSize = new Size(584, 314);
        Name = "FormAbrechnungsmengenOnLvImport";
        Text = "Abrechnungsmengen-ONLV Import";
        FormClosing += FormLvImport_FormClosing;
        Load += FormLvImport_Load;
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        tableLayoutPanelaActionBar.ResumeLayout(false);
        ((ISupportInitialize)dataGridView).EndInit();
        statusStripLvImport.ResumeLayout(false);
        statusStripLvImport.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// Row for the import grid: position reference, import flag, Menge, display fields.
    /// </summary>
    private class OnLvImportRow
    {
        /// <summary>
        /// Project position of this row; its PosIndex is the key ConfirmImport uses to find the row
        /// again.
        /// </summary>
        public AbrePosition PosRef;
        /// <summary>
        /// Only the initial check state (true when the Menge is not 0); the grid cell holds the
        /// user's final choice.
        /// </summary>
        public bool Aktiv;
        public decimal Menge;
        public string Position;
        public string Stichwort;
        public string Einheit;
    }
}
