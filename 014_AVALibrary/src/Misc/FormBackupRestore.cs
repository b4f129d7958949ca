/*
 * Lets the user choose a backup type, search its backup folder with optional filters, list the
 * found backups in a grid with an error marker per entry, and restore the selected one. Setting
 * the type refreshes the filter layout and grid columns from a template `BackupFile` of that type.
 * Searching runs `BackupScanner` and `SearchResults` off the UI thread while a progress dialog
 * stays responsive. That search fills `_results` and `_errorDictionary`, and restore and the
 * error-detail button then read both. Restoring validates the selection, may release and later
 * retake the application's own project lock, and then reopens the project or closes the form.
 * `_restoreInProgress` and `_lop` keep searches and restores from overlapping.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.External;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Backup;
using LanbeVio.FileOperations.Backup.BackupRestoreLogic;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.ExchangeUi;
using AVALibrary.Properties;

namespace AVALibrary.Misc
{
    /// <summary>
    /// Ein Formular zum Suchen, Anzeigen und Wiederherstellen einer Sicherungsdatei.
    /// </summary>
    public class FormBackupRestore : AvaForm
    {
        /// <summary>
        /// Raised by AfterRestore with the restored project's name, but only for ProjectFiles and
        /// ProjectFilesSiGe backups. When no handler is attached, AfterRestore does nothing.
        /// </summary>
        public event EventHandler<EventArgsTyped<ProjectName>> OpenRestoredProject;
        /// <summary>
        /// Passed to FormProjectSaveDialog.HandleProjectClosing before a ProjectFiles restore.
        /// </summary>
        public IAbrechnungCommands AbrechnungCommands { get; set; }
        /// <summary>
        /// Required for ProjectFilesSiGe restores, together with OpenRestoredSiGeProjectAsync;
        /// ValidateRestoreAsync throws if either is missing. Returning false aborts the restore.
        /// </summary>
        public Func<AvaError, Task<bool>> PrepareSiGeRestoreAsync { get; set; }
        public Func<ProjectName, AvaError, Task> OpenRestoredSiGeProjectAsync { get; set; }

        /// <summary>
        /// Result of the latest search; the error button and the restore look up the selected row's
        /// BackupFile here by Id.
        /// </summary>
        private SearchResults _results;
        private BackupScanner _backupScanner;
        /// <summary>
        /// One template BackupFile per selectable backup type; it supplies the combo entries and
        /// the column settings for that type.
        /// </summary>
        private readonly List<BackupFile> _availableFiles;
        /// <summary>
        /// Template for the type chosen in the combo box. It is null when no available file
        /// matches, for example for the failed-saves entry.
        /// </summary>
        private BackupFile _currentBackupFile;
        /// <summary>
        /// Load errors of the latest search, keyed by BackupFile.FilePath. A file without an entry
        /// gets the "F" marker.
        /// </summary>
        private ConcurrentDictionary<string, AvaError> _errorDictionary;
        private readonly Control[] _commonFilterControls;
        private readonly Control[] _titleFilterControls;
        /// <summary>
        /// Set during Load so the SelectedIndexChanged raised by binding the combo box does not run
        /// before the grid is initialised.
        /// </summary>
        private bool _formIsLoading;
        /// <summary>
        /// Pseudo backup type appended as the last combo entry. It has no backing file and opens
        /// the recovery drafts dialog instead of a search; it is always compared by reference.
        /// </summary>
        private readonly BackupType _failedSavesType = new BackupType("FailedSaves", new ComponentResourceManager(typeof(FormBackupRestore)).GetString("FailedSavesCaption"), Array.Empty<string>(), "", "");
        /// <summary>
        /// Shared with BackupRestore through its constructor, so the answers from the overwrite and
        /// file-name popups reach the restore through this one object.
        /// </summary>
        private readonly BackUpRestoreFormCallback _backUpRestoreFormCallback = new BackUpRestoreFormCallback();

        /// <summary>
        /// True for the whole restore. While it is set, the form cannot close and no search or
        /// second restore can start.
        /// </summary>
        private bool _restoreInProgress;
        /// <summary>
        /// Set when a close was requested during the restore; ButtonRestore_Click closes the form
        /// once the restore flag is cleared.
        /// </summary>
        private bool _closeAfterRestore;
        /// <summary>
        /// Progress dialog of the running search or restore. A non-null value also serves as the
        /// busy flag for both operations.
        /// </summary>
        private LengthyOperation _lop;

        private IContainer components;
        private SydanixTextBox textBoxTitle;
        private DateTimePicker dateTimePickerFilter;
        private AvaComboBox comboBoxBackup;
        private Label backupLabel;
        private AvaButton buttonShowResults;
        private CheckBox checkBoxFilterTitle;
        private CheckBox checkBoxFilterDate;
        private CheckBox checkBoxFilterLg;
        private SydanixTextBox textBoxLg;
        private TableLayoutPanel tableLayoutPanelFilter;
        private AvaButton buttonRestore;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel;
        private TableLayoutPanel tableLayoutPanelMain;
        private AvaButton buttonClose;
        private GroupBox groupBoxFilter;
        private CheckBox checkBoxFilterLb;
        private SydanixTextBox textBoxLb;
        private GroupBox groupBoxResult;
        private AvaDataGridView dataGridViewBackupResults;
        private TableLayoutPanel tableLayoutPanelReferenceTime;
        private Label labelReferenceTime;
        private DateTimePicker dateTimePickerReferenceTime;
        private AvaButton buttonSortReferenceTime;

        /// <summary>
        /// `_availableFiles` is stored here but read only in Load, so the combo box and grid are
        /// not filled until the form loads.
        /// </summary>
        public FormBackupRestore(DataControl dc, List<BackupFile> availableFiles) : base(dc, "WsFormBackupRestore")
        {
            InitializeComponent();
            // Mono sizes the auto-size column under this spanning panel from the panel's own width,
            // which auto-scaling took from the first layout, and leaves the percent column next to
            // nothing; without a width of its own the panel leaves that column to the restore
            // button, as on Windows.
            tableLayoutPanelReferenceTime.Width = 0;
            // Liste der verfügbaren Backup-Dateien für den Dropdown-Filter
            _availableFiles = availableFiles ?? new List<BackupFile>();

            // These rows are shown for every real type, and the title row for every type except
            // TextFiles. Element 0 of each array decides the row in SetFilterRow.
            _commonFilterControls = new Control[] { checkBoxFilterDate, dateTimePickerFilter };
            _titleFilterControls = new Control[] { checkBoxFilterTitle, textBoxTitle };
        }
        /// <summary>
        /// Adds one entry per available file type, then the failed-saves entry. With no available
        /// files, the failed-saves entry is the only item and is selected.
        /// </summary>
        private void InitCombobox() 
        {
            List<BackupType> combaBoxItems = new List<BackupType>();

            foreach (var element in _availableFiles)
            {
                combaBoxItems.Add(element.Type);
            }

            combaBoxItems.Add(_failedSavesType);

            comboBoxBackup.DataSource = combaBoxItems;
            comboBoxBackup.SelectedItem = combaBoxItems.FirstOrDefault();

        }

        /// <summary>
        /// The flag stays set while the data source is assigned. `_currentBackupFile` is then taken
        /// as the first available file, which matches the first combo item selected by
        /// InitCombobox.
        /// </summary>
        private void FormBackupRestore_Load(object sender, EventArgs e)
        {
            _formIsLoading = true;
            InitCombobox();
            _currentBackupFile = _availableFiles.FirstOrDefault();

            SetFilterLayout();
            InitDataGrid();
            ResetDataGridView();
            _formIsLoading = false;
        }

        /// <summary>
        /// Margins and row heights in the filter layout are computed scaled, so they are recomputed
        /// after every DPI layout pass.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            base.ApplyCustomDpiLayout();
            RestoreFilterLayoutState();
        }

        private void ApplyFilterInputLayout(SydanixTextBox control)
        {
            control.ResetSize();
        }

        private void SetFilterLayout()
        {
            // RestoreFilterLayoutState is handed over as the layout callback for the main panel,
            // rather than being called directly.
            RefreshDynamicLayout(tableLayoutPanelMain, RestoreFilterLayoutState);
        }

        /// <summary>
        /// Shows only the filter rows that fit the selected type and sizes main row 1 to match. No
        /// type shows nothing; TextFiles shows the date, Lb and Lg rows; every other type shows the
        /// date and title rows.
        /// </summary>
        private void RestoreFilterLayoutState()
        {
            foreach (Control control in tableLayoutPanelFilter.Controls)
            {
                control.Margin = AvaLayout.Scale(new Padding(3), this);
            }

            groupBoxFilter.Margin = AvaLayout.Scale(new Padding(3), this);
            groupBoxFilter.Padding = AvaLayout.Scale(new Padding(4, 3, 4, 3), this);

            BackupType type = comboBoxBackup.SelectedItem as BackupType;
            bool hasType = type != null && type != BackupType.None;
            bool isTextFiles = type == BackupType.TextFiles;
            bool hasTitleFilter = hasType && !isTextFiles;

            groupBoxFilter.Visible = hasType;
            buttonShowResults.Enabled = hasType;
            foreach (Control element in _titleFilterControls)
            {
                // ContactDb keeps the title row visible but disabled.
                element.Enabled = hasTitleFilter && type != BackupType.ContactDb;
            }

            SetFilterRow(hasType, _commonFilterControls);
            SetFilterRow(hasTitleFilter, _titleFilterControls);
            SetFilterRow(isTextFiles, checkBoxFilterLb, textBoxLb);
            SetFilterRow(isTextFiles, checkBoxFilterLg, textBoxLg);

            // Example: for ProjectFiles, filterRows is 2, so the row gets the scaled height of 60
            // px. It also gets the group box's vertical margin and its frame, which is Height
            // minus DisplayRectangle.Height. With no type, the row collapses to 0.
            int filterRows = isTextFiles ? 3 : (hasType ? 2 : 0);
            tableLayoutPanelMain.RowStyles[1].SizeType = SizeType.Absolute;
            tableLayoutPanelMain.RowStyles[1].Height = filterRows == 0 ? 0 : DpiLayout.ScaleHeight(filterRows * 30) + groupBoxFilter.Margin.Vertical + groupBoxFilter.Height - groupBoxFilter.DisplayRectangle.Height;
            // The caption switches to the Lv text for AvaAltImport and both project types; other
            // types show the title caption.
            checkBoxFilterTitle.Text = type == BackupType.AvaAltImport || type == BackupType.ProjectFiles || type == BackupType.ProjectFilesSiGe
                ? Resources.FormBackupRestore_FilterCaptionLv
                : Resources.FormBackupRestore_FilterCaptionTitle;

            // Each input is enabled only when its row is visible and its checkbox is ticked. This
            // restores a consistent state after a type switch, since the CheckedChanged handlers
            // only look at the checkbox.
            dateTimePickerFilter.Enabled = hasType && checkBoxFilterDate.Checked;
            textBoxTitle.Enabled = hasTitleFilter && type != BackupType.ContactDb && checkBoxFilterTitle.Checked;
            textBoxLg.Enabled = isTextFiles && checkBoxFilterLg.Checked;
            textBoxLb.Enabled = isTextFiles && checkBoxFilterLb.Checked;
            ApplyFilterInputLayout(textBoxTitle);
            ApplyFilterInputLayout(textBoxLb);
            ApplyFilterInputLayout(textBoxLg);
            // The date picker gets the title box's left and right margins so both input columns
            // line up.
            dateTimePickerFilter.Margin = new Padding(textBoxTitle.Margin.Left, dateTimePickerFilter.Margin.Top, textBoxTitle.Margin.Right, dateTimePickerFilter.Margin.Bottom);
            tableLayoutPanelMain.PerformLayout();
        }

        /// <summary>
        /// All controls must share one row; the row is read from `controls[0]`, so at least one
        /// control is required. Hidden rows get height 0, and visible rows get a scaled 30 px.
        /// </summary>
        private void SetFilterRow(bool visible, params Control[] controls)
        {
            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanelFilter, controls, visible);
            int row = tableLayoutPanelFilter.GetRow(controls[0]);
            tableLayoutPanelFilter.RowStyles[row].Height = visible ? AvaLayout.Scale(30, this) : 0;
        }

        /// <summary>
        /// The hidden Id column is the selection key. RestoreSelectedAsync matches SelectedIndex
        /// against BackupFile.Id strings, so Id must stay unique per search. ErrorExists drives
        /// both the row colours ("F" IndianRed, "E" MistyRose) and the Fehler button column.
        /// </summary>
        private void InitDataGrid()
        {
            dataGridViewBackupResults.InitDataTable(Dc.ConfigPrg.UiP);
            dataGridViewBackupResults.InitDataColumns("Id", "Datei", "Name", "Datum", "Anzahl".AsDecimal(), "LB", "LG", "ErrorExists", "Fehler");
            dataGridViewBackupResults.SetHiddenColumn("Id");
            dataGridViewBackupResults.SetColumn("Datei", Resources.FormBackupRestore_ColDatei, AvaDataType.Text, defaultWidth: 120, visible: true);
            dataGridViewBackupResults.SetColumn("Name", Resources.FormBackupRestore_ColName, AvaDataType.Text, defaultWidth: 120, visible: false);
            dataGridViewBackupResults.SetColumn("Datum", Resources.FormBackupRestore_ColDatum, AvaDataType.DateTimeAsString, defaultWidth: 120, visible: false);
            dataGridViewBackupResults.SetColumn("Anzahl", Resources.FormBackupRestore_ColAnzahl, AvaDataType.Integer, defaultWidth: 70, visible: false);
            dataGridViewBackupResults.SetColumn("LB", Resources.FormBackupRestore_ColLb, AvaDataType.Text, defaultWidth: 55, visible: false);
            dataGridViewBackupResults.SetColumn("LG", VersionSpecific.Lg, AvaDataType.Text, defaultWidth: 55, visible: false);
            dataGridViewBackupResults.SetHiddenColumn("ErrorExists");
            dataGridViewBackupResults.SetButtonColumn("Fehler", Resources.FormBackupRestore_ColInfo, 45, "ErrorExists");
            dataGridViewBackupResults.SetSingleSelect("Id", true);
            dataGridViewBackupResults.SetDgvFormatRules("ErrorExists",
                new AvaDgvCellFormattingSettingsCollection
                {
                    new AvaDgvCellFormattingSettings("F", System.Drawing.Color.IndianRed),
                    new AvaDgvCellFormattingSettings("E", System.Drawing.Color.MistyRose)
                });
            dataGridViewBackupResults.CellButtonClicked += dataGridViewBackupResults_CellButtonClicked;
        }

        /// <summary>
        /// Clears the rows, then applies the current template's column visibility, wrap mode and
        /// count header. With no template, only the rows are cleared.
        /// </summary>
        private void ResetDataGridView()
        {
            dataGridViewBackupResults.DataTable.Rows.Clear();
            if (_currentBackupFile == null)
            {
                return;
            }

            dataGridViewBackupResults.SetColumnVisibility("Name", _currentBackupFile.ShowNameCol);
            dataGridViewBackupResults.SetColumnVisibility("LB", _currentBackupFile.ShowLbCol);
            dataGridViewBackupResults.SetColumnVisibility("LG", _currentBackupFile.ShowLgCol);

            var filesColumn = dataGridViewBackupResults.GetColumn("Datei");
            if (filesColumn != null)
            {
                // Wrapping matters because project and AvaAltImport entries list several files in
                // the Datei cell.
                filesColumn.DefaultCellStyle.WrapMode = _currentBackupFile.FileColWrapMode ? DataGridViewTriState.True : DataGridViewTriState.False;
            }

            dataGridViewBackupResults.SetColumnHeaderText("Anzahl", _currentBackupFile.CountHeaderText);
        }

        /// <summary>
        /// Rows are added in GetListBySortId order. BeginLoadData and EndLoadData suspend DataTable
        /// notifications and index upkeep during the bulk insert, and PerformFormat applies the
        /// colour rules afterwards.
        /// </summary>
        private void SetDataGridView(BackupFileCollection bfCol)
        {
            if (bfCol == null)
            {
                return;
            }

            dataGridViewBackupResults.DataTable.BeginLoadData();

            foreach (BackupFile backupFile in bfCol.GetListBySortId())
            {
                // Neuer Eintrag hinzufügen.
                DataRow dataRow = dataGridViewBackupResults.DataTable.NewRow();
                dataRow["Id"] = backupFile.Id;
                dataRow["Datei"] = backupFile.FilePath;
                if (backupFile is BackupFileLeistungsbuch)
                {
                    // Leistungsbuch backups show their directory instead of the file path.
                    dataRow["Datei"] = Path.GetDirectoryName(backupFile.FilePath);
                }

                var backupFilePriceTable = backupFile as BackupFilePriceTable;
                if (backupFilePriceTable != null) dataRow["Name"] = backupFilePriceTable.Name;
                else
                {
                    var backupFileElement = backupFile as BackupFileElement;
                    if (backupFileElement != null) dataRow["Name"] = backupFileElement.Name;
                }

                dataRow["Datum"] = backupFile.Date;
                AvaError ae = null;
                // The lookup uses FilePath, not the Datei text, because Datei may be changed
                // below.
                _errorDictionary?.TryGetValue(backupFile.FilePath, out ae);
                dataRow["ErrorExists"] = GetErrorSymbol(ae);
                dataRow["Anzahl"] = backupFile.Count;

                // Later checks overwrite earlier values: a project's name and file list replace
                // whatever was set above.
                var backupFileProject = backupFile as BackupFileProject;
                if (backupFileProject != null)
                {
                    dataRow["Name"] = backupFileProject.Name;
                    dataRow["Datei"] = backupFileProject.GetAllFilesDisplay();
                }
                var backupFileAvaAltImp = backupFile as BackupFileAvaAltImp;
                if (backupFileAvaAltImp != null)
                {
                    dataRow["Datei"] = backupFileAvaAltImp.GetAllFilesDisplay();
                }
                var backupFileTextFile = backupFile as BackupFileTextFile;
                if (backupFileTextFile != null)
                {
                    dataRow["LB"] = backupFileTextFile.Lb;
                    dataRow["LG"] = backupFileTextFile.Lg;
                }
                var backupFileLeistungsbuch = backupFile as BackupFileLeistungsbuch;
                if (backupFileLeistungsbuch != null) dataRow["LB"] = backupFileLeistungsbuch.Lb;

                dataGridViewBackupResults.DataTable.Rows.Add(dataRow);
            }

            dataGridViewBackupResults.DataTable.EndLoadData();
            dataGridViewBackupResults.PerformFormat();
        }

        /// <summary>
        /// Returns "F" when there is no error object or IsSuccessful(true) fails. It returns "E"
        /// when only IsSuccessful(false) fails, and "" otherwise. ValidateRestoreAsync blocks "F"
        /// rows and asks for confirmation on "E" rows.
        /// </summary>
        private static string GetErrorSymbol(AvaError ae)
        {
            if (ae == null) return "F";
            return !ae.IsSuccessful(true) ? "F" : (!ae.IsSuccessful(false)) ? "E" : "";
        }

        private void dataGridViewBackupResults_CellButtonClicked(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex -1 and are ignored. Clicks before any search find no
            // dictionary and are ignored too.
            if (e.RowIndex < 0 || _errorDictionary == null) return;
            // The Datei cell may show a directory or several lines, so the row's backup is found
            // by Id and its FilePath is used as the key into _errorDictionary.
            string rowId = dataGridViewBackupResults.Rows[e.RowIndex].Cells["Id"].Value?.ToString();
            string filePath = _results?.BackupFiles?.FirstOrDefault(x => x.Id.ToString() == rowId)?.FilePath;
            if (string.IsNullOrEmpty(filePath)) return;
            if (!_errorDictionary.TryGetValue(filePath, out AvaError ae) || ae == null) return;
            // Shows the stored error object modally; entries without a dictionary value open
            // nothing.
            FormErrorProtocol formErrorProtocol = new FormErrorProtocol(Dc, Resources.FormBackupRestore_FileLoadedSuccessfully, Resources.FormBackupRestore_ProblemsLoadingFile, ae, false);
            formErrorProtocol.ShowDialog();
        }

        private void dataGridViewBackupResults_SelectionChanged(object sender, EventArgs e)
        {
            // Restoring needs a selected row, and the failed-saves entry can never be restored.
            buttonRestore.Enabled = (comboBoxBackup.SelectedItem as BackupType) != _failedSavesType && !string.IsNullOrEmpty(dataGridViewBackupResults.SelectedIndex);
        }

        /// <summary>
        /// Check if the selected file can be restored. 
        /// </summary>
        /// <params name="bf">Selected file.</params>
        private async Task<bool> ValidateRestoreAsync(BackupFile bf, AvaError ae)
        {
            if (bf == null || dataGridViewBackupResults.SelectedRowIndex == -1)
            {
                return false;
            }

            DataGridViewRow dgRow = dataGridViewBackupResults.Rows[dataGridViewBackupResults.SelectedRowIndex];
            // Generell nicht wiederherstellbar? In dem Fall Hinweis geben und Ende; nix tun
            if (dgRow.Cells["ErrorExists"].Value.ToString() == "F")
            {
                FormUtils.ShowMessageBoxError(Resources.FormBackupRestore_FatalErrorsDenyRestoring);
                return false;
            }
            // Relevante Sicherung, in der LB selbst schon nicht mehr vorhanden ist???
            if (bf.Type == BackupType.TextFiles && !Directory.Exists(Path.Combine(Dc.ConfigSys.PathTexts, ((BackupFileTextFile)bf).Lb)))
            {
                FormUtils.ShowMessageBoxError(Resources.FormBackupRestore_FatalErrorRestoringTextFileLbNotExistent);
                return false;
            }
            if (bf.Type == BackupType.ProjectFiles || bf.Type == BackupType.ProjectFilesSiGe)
            {
                if (bf.Type == BackupType.ProjectFilesSiGe)
                {
                    if (PrepareSiGeRestoreAsync == null || OpenRestoredSiGeProjectAsync == null)
                    {
                        throw new InvalidOperationException("SiGe-Wiederherstellung benötigt die Speicher- und Ladebehandlung der Baukoordination.");
                    }

                    if (!await PrepareSiGeRestoreAsync(ae))
                    {
                        return false;
                    }
                }
                else if (!FormProjectSaveDialog.HandleProjectClosing(Dc, ProjectTreeBrowser.GetModeFromModule(Dc.CurrentModule), AbrechnungCommands))
                {
                    // Neu laden ist für ProjectFiles nicht zwingend - bei Cancel abbrechen
                    return false;
                }

                // The application's own lock does not block restoring into the same project.
                // Example: if ProjectFileLock's file lies in the target's ProjektDirectoryPath
                // (compared case-insensitively), IsProjectLocked is not consulted.
                FileStream heldLock = bf.Type == BackupType.ProjectFilesSiGe ? Dc.SiGeFileLock : Dc.ProjectFileLock;
                bool lockHeldByTarget = heldLock != null &&
                    string.Equals(Path.GetDirectoryName(heldLock.Name), ((BackupFileProject)bf).ProjektName.ProjektDirectoryPath, StringComparison.OrdinalIgnoreCase);
                if (!lockHeldByTarget && DataControl.IsProjectLocked(((BackupFileProject)bf).ProjektName.ProjektDirectoryPath, bf.Type == BackupType.ProjectFilesSiGe))
                {
                    FormUtils.ShowMessageBoxError(Resources.FormBackupRestore_ProjectCanNotBeRestoredIsInUse);
                    return false;
                }
            }

            // Relevante Sicherung mit Fehlern? In dem Fall Hinweis zum Durchführen der Wiederherstellung anzeigen.
            if (dgRow.Cells["ErrorExists"].Value.ToString() == "E" &&
                AvaMessageBox.Show(Resources.FormBackupRestore_QDoRestoreAlthoughThereAreErrors, ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Führt eine Aktion aus, wenn die Sicherungsdatei wiederhergestellt wurde.
        /// </summary>
        /// <params name="bf">Sicherungsdateiobjekt.</params>
        public void AfterRestore(BackupFile bf)
        {
            // Sicherung des aktuellen Projekts: Es muss neu geladen werden.
            if (OpenRestoredProject != null &&
                (bf.Type == BackupType.ProjectFiles || bf.Type == BackupType.ProjectFilesSiGe))
            {
                OpenRestoredProject?.Invoke(this, new EventArgsTyped<ProjectName>(((BackupFileProject)bf).ProjektName));
                if (_restoreInProgress)
                {
                    _closeAfterRestore = true;
                }
                else
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Runs the scan and filtering on the thread pool and reports progress through `ae`.
        /// Cancellation and any exception end up in `ae` instead of propagating. The sender decides
        /// the sort: the show-results button sorts by dates, and the sort button sorts by time
        /// differences. The reference time is passed to GenerateSearchResults.
        /// </summary>
        private async Task HandleSearchRequest(object sender, AvaError ae)
        {
            try
            {
                ResetDataGridView();
                // "*" is the default that ReadFilterOptions keeps when no text filter applies.
                string searchText = "*";
                DateTime? filterDate = null;
                DateTime selectedDate = dateTimePickerReferenceTime.Value;

                // Die Filter aus der GUI entnehmen:
                ReadFilterOptions(ref searchText, ref filterDate);

                // Die Sicherungsdateien im Backuppfad holen und auswerten.
                ae.Report(5, "Scanne Backup-Ordner");
                // A new scanner per search, so results never mix with an earlier scan.
                _backupScanner = new BackupScanner();
                ae.Ct.ThrowIfCancellationRequested();

                ae.Report(20, "Analysiere Inhalte");
                await Task.Run(
                    () => _backupScanner.Run(_currentBackupFile.Type));

                // Sorgt für gefilterte und sortierte Sicherungsdateieinträge.
                _results = new SearchResults(_currentBackupFile, _backupScanner);
                _errorDictionary = await Task.Run(() =>
                        _results.GenerateSearchResults(Dc, searchText, filterDate, selectedDate, ae),
                    ae.Ct);

                ae.Ct.ThrowIfCancellationRequested();
                if (sender == buttonShowResults)
                {
                    _results.SortDictionaryByDates();
                }
                else
                {
                    _results.SortDictionaryByTimeDifferences();
                }
            }
            catch (Exception exp)
            {
                ae.OnError(exp);
            }
        }

        /// <summary>
        /// Only sets the values whose filter is ticked and non-empty; the rest keep their defaults.
        /// For TextFiles, the Lb and Lg values are joined with "|". Example: Lb "01" and Lg "12"
        /// give "01|12", Lb alone gives "01|", and Lg alone gives "12", because the default "*" has
        /// no "|".
        /// </summary>
        private void ReadFilterOptions(ref string searchText, ref DateTime? filterDate)
        {
            if (tableLayoutPanelFilter.Controls.Contains(checkBoxFilterTitle) && checkBoxFilterTitle.Checked
                && !string.IsNullOrEmpty(textBoxTitle.Text) && textBoxTitle.Enabled)
            {
                searchText = textBoxTitle.Text;
            }
            if (tableLayoutPanelFilter.Controls.Contains(checkBoxFilterDate) && checkBoxFilterDate.Checked)
            {
                filterDate = dateTimePickerFilter.Value;
            }
            if (_currentBackupFile.Type == BackupType.TextFiles)
            {
                if (checkBoxFilterLb.Checked && !string.IsNullOrEmpty(textBoxLb.Text)) searchText = textBoxLb.Text + "|";
                if (checkBoxFilterLg.Checked && !string.IsNullOrEmpty(textBoxLg.Text)) searchText = (searchText.Contains('|') ? searchText : "") + textBoxLg.Text;
            }
        }

        /// <summary>
        /// Actions when user clicks button to show results.
        /// </summary>
        private void ButtonShowResults_Click(object sender, EventArgs e)
        {
            GetSearchResults(sender);
        }

        private void buttonSortReferenceTime_Click(object sender, EventArgs e)
        {
            GetSearchResults(sender);
        }

        /// <summary>
        /// Get backup files in folder and filter.
        /// </summary>
        private void GetSearchResults(object sender)
        {
            // Failed saves are not searched; the recovery drafts dialog is shown instead.
            if (comboBoxBackup.SelectedItem as BackupType == _failedSavesType)
            {
                using (FormRecoveryDrafts formRecoveryDraft = new FormRecoveryDrafts(Dc))
                {
                    formRecoveryDraft.ShowDialog(this);
                }
                return;
            }
            if (_restoreInProgress || _lop != null)
            {
                FormUtils.ShowMessageBoxError(Resources.FormBackupRestore_SearchInProgress);
                return;
            }
            dataGridViewBackupResults.DataTable.Rows.Clear();
            var ae = new AvaError(Resources.FormBackupRestore_FindBackupFiles);
            ae.InitCancelPossibility();
            _lop = new LengthyOperation(Dc, ae);
            _lop.Show();
            // The template is re-read from the combo box here as well, so the search always uses
            // the type shown.
            _currentBackupFile = _availableFiles.FirstOrDefault(f => f.Type == (comboBoxBackup.SelectedItem as BackupType ?? BackupType.None));

            try
            {
                var task = HandleSearchRequest(sender, ae);
                while (!task.IsCompleted)
                {
                    Application.DoEvents();
                }
            }
            catch (Exception exp)
            {
                ae.OnError(exp);
            }
            // `_results` is only read on success, because after an early failure it may be unset
            // or stale.
            if (ae.IsSuccessful())
            {
                if (_results.Found)
                {
                    toolStripStatusLabel.Text = string.Format(Resources.FormBackupRestore_FoundXEntries, _results.ResultCount);
                    SetDataGridView(_results.BackupFiles);
                }
                else
                {
                    toolStripStatusLabel.Text = Resources.FormBackupRestore_FoundNoEntries;
                }
            }
            _lop.Close();
            // Clearing `_lop` releases the busy guard for the next search or restore.
            _lop = null;
            ae.ShowReportWhenError(Dc, Resources.FormBackupRestore_ErrorLoadingBackupData);
        }

        /// <summary>
        /// Restore the selected backup file.
        /// </summary>
        private async void ButtonRestore_Click(object sender, EventArgs e)
        {
            if (_restoreInProgress || _lop != null)
            {
                FormUtils.ShowMessageBoxError(Resources.FormBackupRestore_RestoreInProgress);
                return;
            }

            _restoreInProgress = true;
            _closeAfterRestore = false;
            var ae = new AvaError(Resources.FormBackupRestore_TitleRestoreBackup);
            try
            {
                await RestoreSelectedAsync(ae);
            }
            catch (Exception exp)
            {
                ae.OnError(exp);
            }
            finally
            {
                _lop?.Close();
                _lop = null;
                _restoreInProgress = false;
            }
            ae.ShowReportMessages(Dc, "Es gab Probleme bei der Wiederherstellung", "Es gab Fehler bei der Wiederherstellung");
            if (_closeAfterRestore)
            {
                Close();
            }
        }

        /// <summary>
        /// Cancels every close while a restore runs: the close button, the Cancel key and the
        /// window frame.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (_restoreInProgress)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Validates first, then restores under a progress dialog. BackupRestore receives a
        /// callback that releases the application's own lock, but only if that lock lies in the
        /// target project directory; `lockReleased` records whether it ran. Afterwards the lock is
        /// retaken on failure, or the project is reopened on success.
        /// </summary>
        private async Task RestoreSelectedAsync(AvaError ae)
        {
            var rs = new BackupRestore(Dc.ConfigSys, _backUpRestoreFormCallback);
            rs.DirectoryExistsPopupRequested += Rs_DirectoryExistsPopupRequested;
            rs.FileExistsPopupRequested += Rs_FileExistsPopupRequested;
            rs.EnterFileNamePopupRequested += Rs_EnterFileNameRequested;
            BackupFile selectedBackupFile = _results?.BackupFiles?.FirstOrDefault(x => x.Id.ToString() == dataGridViewBackupResults.SelectedIndex);
            // Validate if correct file is selected
            if (!await ValidateRestoreAsync(selectedBackupFile, ae)) return;
            _lop = new LengthyOperation(Dc, ae);
            _lop.Show();

            var restoringProject = selectedBackupFile.Type == BackupType.ProjectFiles ||
                                   selectedBackupFile.Type == BackupType.ProjectFilesSiGe;
            var siGe = selectedBackupFile.Type == BackupType.ProjectFilesSiGe;
            FileStream heldLock = restoringProject ? (siGe ? Dc.SiGeFileLock : Dc.ProjectFileLock) : null;
            // A lock on some other project is not handed to the release callback, so that project
            // stays locked.
            if (heldLock != null && !string.Equals(Path.GetDirectoryName(heldLock.Name),
                    ((BackupFileProject)selectedBackupFile).ProjektName.ProjektDirectoryPath, StringComparison.OrdinalIgnoreCase))
            {
                heldLock = null;
            }
            string lockDirectory = heldLock != null ? Path.GetDirectoryName(heldLock.Name) : null;
            bool lockReleased = false;

            // The callback closes the held lock and clears the matching Dc field, so the rest of
            // the application no longer sees the lock.
            var t = rs.Restore(Dc, selectedBackupFile, ae, () =>
            {
                if (heldLock == null) return;
                heldLock.Close();
                lockReleased = true;
                if (siGe) Dc.SiGeFileLock = null;
                else Dc.ProjectFileLock = null;
            });

            string destination = "";

            try
            {
                destination = await t;
            }
            catch (Exception exp)
            {
                ae.OnError(exp);
            }

            // A cancelled task also throws when awaited, so the cancel is recorded both as that
            // exception and as this information entry.
            if (t.IsCanceled)
            {
                ae.OnError(ae.Title, ErrorType.Information, Resources.FormBackupRestore_RestoringWasCanceledByUser);
            }

            // Only passes the directory when the lock was really released, so a failed restore
            // retakes exactly what it gave up.
            await CompleteProjectRestoreAsync(destination, restoringProject, lockReleased ? lockDirectory : null, siGe, ae);

            _lop.Close();
            _lop = null;

            // An empty destination means the restore failed or was cancelled; in that case nothing
            // is reopened.
            if (!string.IsNullOrEmpty(destination))
            {
                if (siGe)
                {
                    await OpenRestoredSiGeProjectAsync(((BackupFileProject)selectedBackupFile).ProjektName, ae);
                    // SiGe projects are opened through the delegate, and the form then closes at
                    // the end of ButtonRestore_Click.
                    _closeAfterRestore = true;
                }
                else
                {
                    AfterRestore(selectedBackupFile);
                }
            }
            // The form may have been disposed while awaiting the handlers above, so the status
            // label is only touched if it still exists.
            if (!string.IsNullOrEmpty(destination) && !IsDisposed)
            {
                toolStripStatusLabel.Text = string.Format(Resources.FormBackupRestore_FilesRestoredToDestination, destination);
                toolStripStatusLabel.Visible = true;
            }
        }

        /// <summary>
        /// On failure (empty destination), retakes the released lock in its directory as a Projekt
        /// lock. On success, for non-SiGe projects only, calls FileHandler.NewProjectAsync before
        /// AfterRestore raises OpenRestoredProject.
        /// </summary>
        private async Task CompleteProjectRestoreAsync(string destination, bool restoringProject, string releasedLockDirectory, bool siGe, AvaError ae)
        {
            if (string.IsNullOrEmpty(destination))
            {
                if (releasedLockDirectory != null)
                {
                    Dc.SetProjectLock(releasedLockDirectory, ProjectType.Projekt, siGe, ae);
                }
                return;
            }

            if (restoringProject && !siGe)
            {
                await FileHandler.NewProjectAsync(Dc, ae);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Raised by BackupRestore; the user's answer is written to the shared callback object.
        /// </summary>
        private void Rs_DirectoryExistsPopupRequested(object sender, EventArgs e)
        {
            _backUpRestoreFormCallback.IsOverwritten = PopUpDirectoryExistMessageBox();
        }

        private void Rs_FileExistsPopupRequested(object sender, EventArgs e)
        {
            _backUpRestoreFormCallback.IsOverwritten = PopUpFileExistMessageBox();
        }

        private void Rs_EnterFileNameRequested(object sender, EventArgs e)
        {
            PopUpEnterFileNameDialog();
        }

        /// <summary>
        /// Uses the type of `_currentBackupFile`, which matches the selected backup because both
        /// come from the combo selection.
        /// </summary>
        public void PopUpEnterFileNameDialog()
        {
            FormBackupRestoreSetName formSetNameContactDb = new FormBackupRestoreSetName(Dc, _backUpRestoreFormCallback, _currentBackupFile.Type);
            formSetNameContactDb.ShowDialog(this);
        }

        /// <summary>
        /// Popupmessage box - when already exists - with callback.
        /// </summary>
        public bool PopUpFileExistMessageBox()
        {
            const MessageBoxButtons buttons = MessageBoxButtons.YesNo;

            if (AvaMessageBox.Show(Resources.FormBackupRestore_QFileExistsOverwrite,
                ProductConfig.Instance.ProgramName, buttons, MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Popupmessage box - when already exists - with callback.
        /// </summary>
        public static bool PopUpDirectoryExistMessageBox()
        {
            const MessageBoxButtons buttons = MessageBoxButtons.YesNo;

            if (AvaMessageBox.Show(Resources.FormBackupRestore_QFolderExistsOverwrite,
                ProductConfig.Instance.ProgramName, buttons, MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ignored during Load. Otherwise it re-reads the template, disables restore until a new
        /// row is selected, and rebuilds the filter layout and the grid columns.
        /// </summary>
        private void BackupDropdownSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_formIsLoading) return;
            _currentBackupFile = _availableFiles.FirstOrDefault(f => f.Type == (comboBoxBackup.SelectedItem as BackupType ?? BackupType.None));
            buttonRestore.Enabled = false;
            SetFilterLayout();
            ResetDataGridView();
        }

        /// <summary>
        /// Only toggles the input; the row's visibility is handled by RestoreFilterLayoutState.
        /// </summary>
        private void checkBoxDate_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerFilter.Enabled = ((CheckBox)sender).Checked;
        }

        private void checkBoxTitle_CheckedChanged(object sender, EventArgs e)
        {
            textBoxTitle.Enabled = ((CheckBox)sender).Checked;
        }

        private void checkBoxFilterLb_CheckedChanged(object sender, EventArgs e)
        {
            textBoxLb.Enabled = ((CheckBox)sender).Checked;
        }

        private void checkBoxLg_CheckedChanged(object sender, EventArgs e)
        {
            textBoxLg.Enabled = ((CheckBox)sender).Checked;
        }

        /// <summary>
        /// `components` holds designer-created components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. The filter panel has four 30 px rows (date, title, Lb, Lg) that
        /// RestoreFilterLayoutState shows or hides. The main panel has five rows: type, filters,
        /// reference time, results and buttons. The combo box's initial string items are replaced
        /// by the data source set in InitCombobox.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxTitle = new SydanixTextBox();
            this.dateTimePickerFilter = new DateTimePicker();
            this.comboBoxBackup = new AvaComboBox();
            this.backupLabel = new Label();
            this.buttonShowResults = new AvaButton();
            this.checkBoxFilterTitle = new CheckBox();
            this.checkBoxFilterDate = new CheckBox();
            this.checkBoxFilterLg = new CheckBox();
            this.textBoxLg = new SydanixTextBox();
            this.tableLayoutPanelFilter = new TableLayoutPanel();
            this.checkBoxFilterLb = new CheckBox();
            this.textBoxLb = new SydanixTextBox();
            this.buttonRestore = new AvaButton();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel = new ToolStripStatusLabel();
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.buttonClose = new AvaButton();
            this.groupBoxFilter = new GroupBox();
            this.groupBoxResult = new GroupBox();
            this.dataGridViewBackupResults = new AvaDataGridView();
            this.tableLayoutPanelReferenceTime = new TableLayoutPanel();
            this.labelReferenceTime = new Label();
            this.dateTimePickerReferenceTime = new DateTimePicker();
            this.buttonSortReferenceTime = new AvaButton();
            this.tableLayoutPanelFilter.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.groupBoxFilter.SuspendLayout();
            this.groupBoxResult.SuspendLayout();
            ((ISupportInitialize)this.dataGridViewBackupResults).BeginInit();
            this.tableLayoutPanelReferenceTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxTitle.Enabled = false;
            this.textBoxTitle.Location = new System.Drawing.Point(113, 33);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.TabIndex = 0;
            // 
            // dateTimePickerFilter
            // 
            this.dateTimePickerFilter.CustomFormat = "dd.MM.yyyy";
            this.dateTimePickerFilter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.dateTimePickerFilter.Enabled = false;
            this.dateTimePickerFilter.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerFilter.Location = new System.Drawing.Point(113, 3);
            this.dateTimePickerFilter.Name = "dateTimePickerFilter";
            this.dateTimePickerFilter.Size = new System.Drawing.Size(162, 23);
            this.dateTimePickerFilter.TabIndex = 3;
            // 
            // comboBoxBackup
            // 
            this.comboBoxBackup.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxBackup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxBackup.FormattingEnabled = true;
            this.comboBoxBackup.Items.AddRange(new object[] { "ContactDb", "Lbs", "PriceTables", "ProjectFiles", "ProjectFilesSiGe", "TextFiles" });
            this.comboBoxBackup.Location = new System.Drawing.Point(120, 3);
            this.comboBoxBackup.Name = "comboBoxBackup";
            this.comboBoxBackup.TabIndex = 9;
            this.comboBoxBackup.SelectedIndexChanged += new EventHandler(this.BackupDropdownSelectedIndexChanged);
            // 
            // backupLabel
            // 
            this.backupLabel.AutoSize = true;
            this.backupLabel.Anchor = AnchorStyles.Left;
            this.backupLabel.Location = new System.Drawing.Point(3, 5);
            this.backupLabel.Margin = new Padding(3);
            this.backupLabel.Name = "backupLabel";
            this.backupLabel.Size = new System.Drawing.Size(76, 15);
            this.backupLabel.TabIndex = 10;
            this.backupLabel.Text = "Backup-Typ: ";
            this.backupLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonShowResults
            // 
            this.buttonShowResults.Anchor = AnchorStyles.None;
            this.buttonShowResults.AutoSize = true;
            this.buttonShowResults.Location = new System.Drawing.Point(481, 3);
            this.buttonShowResults.Margin = new Padding(3);
            this.buttonShowResults.Name = "buttonShowResults";
            this.buttonShowResults.Role = ButtonRole.Primary;
            this.buttonShowResults.TabIndex = 16;
            this.buttonShowResults.Text = "Zeige Ergebnisse";
            this.buttonShowResults.UseVisualStyleBackColor = true;
            this.buttonShowResults.Click += new EventHandler(this.ButtonShowResults_Click);
            // 
            // checkBoxFilterTitle
            // 
            this.checkBoxFilterTitle.AutoSize = true;
            this.checkBoxFilterTitle.Anchor = AnchorStyles.Left;
            this.checkBoxFilterTitle.Location = new System.Drawing.Point(3, 33);
            this.checkBoxFilterTitle.Margin = new Padding(3, 2, 3, 2);
            this.checkBoxFilterTitle.Name = "checkBoxFilterTitle";
            this.checkBoxFilterTitle.Size = new System.Drawing.Size(104, 24);
            this.checkBoxFilterTitle.TabIndex = 18;
            this.checkBoxFilterTitle.Text = "Titel:";
            this.checkBoxFilterTitle.UseVisualStyleBackColor = true;
            this.checkBoxFilterTitle.CheckedChanged += new EventHandler(this.checkBoxTitle_CheckedChanged);
            // 
            // checkBoxFilterDate
            // 
            this.checkBoxFilterDate.AutoSize = true;
            this.checkBoxFilterDate.Anchor = AnchorStyles.Left;
            this.checkBoxFilterDate.Location = new System.Drawing.Point(3, 3);
            this.checkBoxFilterDate.Margin = new Padding(3, 2, 3, 2);
            this.checkBoxFilterDate.Name = "checkBoxFilterDate";
            this.checkBoxFilterDate.Size = new System.Drawing.Size(104, 24);
            this.checkBoxFilterDate.TabIndex = 19;
            this.checkBoxFilterDate.Text = "Datum:";
            this.checkBoxFilterDate.UseVisualStyleBackColor = true;
            this.checkBoxFilterDate.CheckedChanged += new EventHandler(this.checkBoxDate_CheckedChanged);
            // 
            // checkBoxFilterLg
            // 
            this.checkBoxFilterLg.AutoSize = true;
            this.checkBoxFilterLg.Anchor = AnchorStyles.Left;
            this.checkBoxFilterLg.Location = new System.Drawing.Point(3, 93);
            this.checkBoxFilterLg.Margin = new Padding(3, 2, 3, 2);
            this.checkBoxFilterLg.Name = "checkBoxFilterLg";
            this.checkBoxFilterLg.Size = new System.Drawing.Size(104, 24);
            this.checkBoxFilterLg.TabIndex = 22;
            this.checkBoxFilterLg.Text = "LG:";
            this.checkBoxFilterLg.UseVisualStyleBackColor = true;
            this.checkBoxFilterLg.CheckedChanged += new EventHandler(this.checkBoxLg_CheckedChanged);
            // 
            // textBoxLg
            // 
            this.textBoxLg.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxLg.Enabled = false;
            this.textBoxLg.Location = new System.Drawing.Point(113, 93);
            this.textBoxLg.Name = "textBoxLg";
            this.textBoxLg.TabIndex = 23;
            // 
            // tableLayoutPanelFilter
            // 
            this.tableLayoutPanelFilter.ColumnCount = 3;
            this.tableLayoutPanelFilter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.tableLayoutPanelFilter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelFilter.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanelFilter.Controls.Add(this.checkBoxFilterLb, 0, 2);
            this.tableLayoutPanelFilter.Controls.Add(this.checkBoxFilterDate, 0, 0);
            this.tableLayoutPanelFilter.Controls.Add(this.dateTimePickerFilter, 1, 0);
            this.tableLayoutPanelFilter.Controls.Add(this.checkBoxFilterTitle, 0, 1);
            this.tableLayoutPanelFilter.Controls.Add(this.textBoxTitle, 1, 1);
            this.tableLayoutPanelFilter.Controls.Add(this.checkBoxFilterLg, 0, 3);
            this.tableLayoutPanelFilter.Controls.Add(this.textBoxLg, 1, 3);
            this.tableLayoutPanelFilter.Controls.Add(this.textBoxLb, 1, 2);
            this.tableLayoutPanelFilter.Controls.Add(this.buttonShowResults, 2, 0);
            this.tableLayoutPanelFilter.Dock = DockStyle.Fill;
            this.tableLayoutPanelFilter.Location = new System.Drawing.Point(4, 19);
            this.tableLayoutPanelFilter.Margin = new Padding(0, 3, 0, 3);
            this.tableLayoutPanelFilter.Name = "tableLayoutPanelFilter";
            this.tableLayoutPanelFilter.RowCount = 4;
            this.tableLayoutPanelFilter.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelFilter.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelFilter.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelFilter.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelFilter.Size = new System.Drawing.Size(624, 116);
            this.tableLayoutPanelFilter.TabIndex = 24;
            // 
            // checkBoxFilterLb
            // 
            this.checkBoxFilterLb.AutoSize = true;
            this.checkBoxFilterLb.Anchor = AnchorStyles.Left;
            this.checkBoxFilterLb.Location = new System.Drawing.Point(3, 63);
            this.checkBoxFilterLb.Margin = new Padding(3, 2, 3, 2);
            this.checkBoxFilterLb.Name = "checkBoxFilterLb";
            this.checkBoxFilterLb.Size = new System.Drawing.Size(104, 24);
            this.checkBoxFilterLb.TabIndex = 24;
            this.checkBoxFilterLb.Text = "LB:";
            this.checkBoxFilterLb.UseVisualStyleBackColor = true;
            this.checkBoxFilterLb.CheckedChanged += new EventHandler(this.checkBoxFilterLb_CheckedChanged);
            // 
            // textBoxLb
            // 
            this.textBoxLb.DelayedTextChangedTimeout = 3000;
            this.textBoxLb.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxLb.Enabled = false;
            this.textBoxLb.InputMask = TextBoxInputMask.None;
            this.textBoxLb.Location = new System.Drawing.Point(113, 63);
            this.textBoxLb.Name = "textBoxLb";
            this.textBoxLb.TabIndex = 25;
            // 
            // buttonRestore
            // 
            this.buttonRestore.AutoSize = true;
            this.buttonRestore.Enabled = false;
            this.buttonRestore.Location = new System.Drawing.Point(675, 589);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Role = ButtonRole.Primary;
            this.buttonRestore.Anchor = AnchorStyles.None;
            this.buttonRestore.TabIndex = 20;
            this.buttonRestore.Text = "Wiederherstellen";
            this.buttonRestore.UseVisualStyleBackColor = true;
            this.buttonRestore.Click += new EventHandler(this.ButtonRestore_Click);
            // 
            // statusStrip1
            // 
            this.tableLayoutPanelMain.SetColumnSpan(this.statusStrip1, 3);
            this.statusStrip1.Dock = DockStyle.Fill;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel });
            this.statusStrip1.Location = new System.Drawing.Point(0, 586);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new System.Drawing.Size(672, 30);
            this.statusStrip1.TabIndex = 25;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 25);
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 5;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 117F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 175F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanelMain.Controls.Add(this.comboBoxBackup, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.statusStrip1, 0, 4);
            this.tableLayoutPanelMain.Controls.Add(this.buttonClose, 4, 4);
            this.tableLayoutPanelMain.Controls.Add(this.backupLabel, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxFilter, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxResult, 0, 3);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelReferenceTime, 2, 2);
            this.tableLayoutPanelMain.Controls.Add(this.buttonSortReferenceTime, 4, 2);
            this.tableLayoutPanelMain.Controls.Add(this.buttonRestore, 3, 4);
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 5;
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 84F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(884, 616);
            this.tableLayoutPanelMain.TabIndex = 26;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(781, 589);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Anchor = AnchorStyles.None;
            this.buttonClose.TabIndex = 21;
            this.buttonClose.Text = "Schließen";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // groupBoxFilter
            // 
            this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxFilter, 3);
            this.groupBoxFilter.Controls.Add(this.tableLayoutPanelFilter);
            this.groupBoxFilter.Dock = DockStyle.Fill;
            this.groupBoxFilter.Location = new System.Drawing.Point(3, 33);
            this.groupBoxFilter.Name = "groupBoxFilter";
            this.groupBoxFilter.Padding = new Padding(4, 3, 4, 3);
            this.groupBoxFilter.Size = new System.Drawing.Size(632, 78);
            this.groupBoxFilter.TabIndex = 22;
            this.groupBoxFilter.TabStop = false;
            this.groupBoxFilter.Text = "Filter";
            // 
            // groupBoxResult
            // 
            this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxResult, 5);
            this.groupBoxResult.Controls.Add(this.dataGridViewBackupResults);
            this.groupBoxResult.Dock = DockStyle.Fill;
            this.groupBoxResult.Location = new System.Drawing.Point(3, 177);
            this.groupBoxResult.Name = "groupBoxResult";
            this.groupBoxResult.Padding = new Padding(0);
            this.groupBoxResult.Size = new System.Drawing.Size(878, 406);
            this.groupBoxResult.TabIndex = 23;
            this.groupBoxResult.TabStop = false;
            this.groupBoxResult.Text = "Verfügbare Sicherungen:";
            // 
            // dataGridViewBackupResults
            // 
            this.dataGridViewBackupResults.AllowUserToAddRows = false;
            this.dataGridViewBackupResults.AllowUserToDeleteRows = false;
            this.dataGridViewBackupResults.AllowUserToResizeRows = false;
            this.dataGridViewBackupResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewBackupResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBackupResults.Dock = DockStyle.Fill;
            this.dataGridViewBackupResults.EnableCompactMode = false;
            this.dataGridViewBackupResults.Location = new System.Drawing.Point(0, 16);
            this.dataGridViewBackupResults.MultiSelect = false;
            this.dataGridViewBackupResults.Name = "dataGridViewBackupResults";
            this.dataGridViewBackupResults.RowHeadersVisible = false;
            this.dataGridViewBackupResults.SelectedIndex = "";
            this.dataGridViewBackupResults.SelectionMode = AvaSelectionMode.SingleSelection;
            this.dataGridViewBackupResults.ShowCellToolTips = false;
            this.dataGridViewBackupResults.Size = new System.Drawing.Size(878, 390);
            this.dataGridViewBackupResults.TabIndex = 0;
            this.dataGridViewBackupResults.VirtualMode = true;
            this.dataGridViewBackupResults.SelectedRowChanged += new EventHandler(this.dataGridViewBackupResults_SelectionChanged);
            // 
            // tableLayoutPanelReferenceTime
            // 
            this.tableLayoutPanelMain.SetColumnSpan(this.tableLayoutPanelReferenceTime, 2);
            this.tableLayoutPanelReferenceTime.ColumnCount = 3;
            this.tableLayoutPanelReferenceTime.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelReferenceTime.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelReferenceTime.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
            this.tableLayoutPanelReferenceTime.Controls.Add(this.labelReferenceTime, 1, 0);
            this.tableLayoutPanelReferenceTime.Controls.Add(this.dateTimePickerReferenceTime, 2, 0);
            this.tableLayoutPanelReferenceTime.Dock = DockStyle.Fill;
            this.tableLayoutPanelReferenceTime.Location = new System.Drawing.Point(292, 114);
            this.tableLayoutPanelReferenceTime.Margin = new Padding(0);
            this.tableLayoutPanelReferenceTime.Name = "tableLayoutPanelReferenceTime";
            this.tableLayoutPanelReferenceTime.RowCount = 1;
            this.tableLayoutPanelReferenceTime.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelReferenceTime.Size = new System.Drawing.Size(486, 30);
            this.tableLayoutPanelReferenceTime.TabIndex = 25;
            // 
            // labelReferenceTime
            // 
            this.labelReferenceTime.AutoSize = true;
            this.labelReferenceTime.Anchor = AnchorStyles.Right;
            this.labelReferenceTime.Location = new System.Drawing.Point(188, 7);
            this.labelReferenceTime.Margin = new Padding(3);
            this.labelReferenceTime.Name = "labelReferenceTime";
            this.labelReferenceTime.Size = new System.Drawing.Size(104, 15);
            this.labelReferenceTime.TabIndex = 1;
            this.labelReferenceTime.Text = "Referenzzeitpunkt:";
            // 
            // dateTimePickerReferenceTime
            // 
            this.dateTimePickerReferenceTime.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dateTimePickerReferenceTime.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerReferenceTime.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.dateTimePickerReferenceTime.Location = new System.Drawing.Point(309, 3);
            this.dateTimePickerReferenceTime.Name = "dateTimePickerReferenceTime";
            this.dateTimePickerReferenceTime.Size = new System.Drawing.Size(156, 23);
            this.dateTimePickerReferenceTime.TabIndex = 0;
            // 
            // buttonSortReferenceTime
            // 
            this.buttonSortReferenceTime.Location = new System.Drawing.Point(781, 147);
            this.buttonSortReferenceTime.Name = "buttonSortReferenceTime";
            this.buttonSortReferenceTime.Anchor = AnchorStyles.None;
            this.buttonSortReferenceTime.TabIndex = 26;
            this.buttonSortReferenceTime.Text = "Sortieren";
            this.buttonSortReferenceTime.UseVisualStyleBackColor = true;
            this.buttonSortReferenceTime.Click += new EventHandler(this.buttonSortReferenceTime_Click);
            // 
            // FormBackupRestore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScrollMargin = System.Drawing.Size.Empty;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(884, 616);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.MinimumSize = new System.Drawing.Size(900, 655);
            this.Name = "FormBackupRestore";
            this.Text = "Sicherung wiederherstellen";
            this.Load += new EventHandler(this.FormBackupRestore_Load);
            this.tableLayoutPanelFilter.ResumeLayout(false);
            this.tableLayoutPanelFilter.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.groupBoxFilter.ResumeLayout(false);
            this.groupBoxResult.ResumeLayout(false);
            ((ISupportInitialize)this.dataGridViewBackupResults).EndInit();
            this.tableLayoutPanelReferenceTime.ResumeLayout(false);
            this.tableLayoutPanelReferenceTime.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
