/*
 * Lets the user browse, add, edit and delete contacts held by a ContactManager, and import or
 * export them as Excel files. Load fills the manager from the file passed in, hands the filter,
 * trade combo box and manager to the embedded ContactDbControl, and then asks a
 * ResourceEditBinding whether the contact file may be modified; the answer is kept in _canEdit and
 * enables or disables the changing buttons. Edits go straight into the manager and are committed
 * asynchronously in FormClosing. Import and export each run under a LengthyOperation window with
 * their own AvaError, and a non-null _lengthyOperation keeps the two from overlapping.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.Internal.Contact.Excel;
using LanbeVio.Logics;
using LanbeVio.UiControls;

namespace AVALibrary.ContactUi
{
    public partial class FormContactDatabaseMain : AvaForm
    {
        private readonly ContactManager _cm;
        /// <summary>
        /// Last contact the user worked on; after a successful commit it is stored back into the
        /// manager as SelectedContact.
        /// </summary>
        private ContactInfoDb _currentFirma;
        /// <summary>
        /// True only while the commit is awaited; it keeps FormClosing from closing and the editing
        /// handlers from running in the meantime.
        /// </summary>
        private bool _saving;
        /// <summary>
        /// Set after a successful commit so that the second Close call passes FormClosing without
        /// saving again.
        /// </summary>
        private bool _accepted;
        /// <summary>
        /// Starts false, so editing and import do nothing until the access binding reports a
        /// result.
        /// </summary>
        private bool _canEdit;
        private ResourceEditBinding _access;

        public bool IsDirty => _cm.IsDirty;

        public FormContactDatabaseMain(DataControl dc, ContactManager cm, string file) : base(dc, "WsFormContactDbMain", "291", false) {
            {
                InitializeComponent();
                // The base title is captured once, so each access result rebuilds the caption from
                // it instead of appending the read-only suffix again.
                var title = Text;
                _file = file;
                this._cm = cm;
                // Without a current file path no targets are checked; otherwise the file needs
                // modify access and its directory needs read access.
                _access = new ResourceEditBinding(this,
                    () => string.IsNullOrEmpty(_cm.CurrentFilePath)
                        ? Array.Empty<ResourceTarget>()
                        : new [] {
                            new ResourceTarget(_cm.CurrentFilePath, ResourceOperation.Modify, false),
                            new ResourceTarget(System.IO.Path.GetDirectoryName(_cm.CurrentFilePath), ResourceOperation.Read, true)
                        },
                    allowed => {
                        _canEdit = allowed;
                        // Export is not tied to this result, because it only reads contacts.
                        buttonNew.Enabled = buttonEdit.Enabled = buttonDelete.Enabled = buttonImport.Enabled = allowed;
                        Text = title + (allowed ? "" : new ComponentResourceManager(typeof(FormContactDatabaseMain)).GetString("DirectoryReadOnly"));
                    });
            }
        }

        private async void FormContactDatabaseMain_Load(object sender, EventArgs e)
        {
            await _cm.LoadContacts(_file);
            // Falls back from the manager's selection to the first contact and then to a new empty
            // one, so _currentFirma is not null before the control is set up.
            _currentFirma = _cm.SelectedContact ?? _cm.Contacts.FirstOrDefault() ?? new ContactInfoDb();

            firmenDbControl.InitControl(comboBoxGewerke, filterControl, new FormGewerkeEdit(Dc, _cm, _cm.SelectedGewerk), _cm);
            SetForm();
            // Access is checked only after the list is shown; until then _canEdit is still false.
            await _access.RefreshAsync();
        }

        private void SetForm()
        {
            firmenDbControl.SetForm();
            // The control's selection wins after each refresh, so _currentFirma is resynced from
            // it.
            _currentFirma = firmenDbControl.SelectedFirma;
        }

        private async void FormContactDatabaseMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_saving) { e.Cancel = true; return; }
            if (_accepted) return;

            _currentFirma = firmenDbControl.SelectedFirma;

            // A close without OK (the Cancel button, Escape or the window's close box) asks about
            // saving only when the manager is dirty. No discards through CancelCommit and lets the
            // form close, Cancel keeps it open, and Yes falls through to the save path.
            if (DialogResult != DialogResult.OK) {
                if (!IsDirty) return;
                var result = AvaMessageBox.Show(Properties.Resources.DefaultQSaveChanges,
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel) { e.Cancel = true; return; }
                if (result == DialogResult.No) { _cm.CancelCommit(); return; }
            }

            if (!ValidateInput()) { e.Cancel = true; return; }

            // The handler is async void, so the close has to be cancelled before the await. After
            // a successful commit Close is called again and returns early at the _accepted check,
            // and DialogResult stays None while the save runs.
            e.Cancel = true;
            DialogResult = DialogResult.None;
            _saving = true;
            try {
                if (!await _cm.TryCommitChangesAsync()) {
                    // On failure the form stays open and the unsaved edits remain in the manager.
                    _cm.Ae.ShowReportWhenError(Dc, "Die Kontakte wurden nicht gespeichert. Ihre Eingaben bleiben erhalten.", false);
                    return;
                }
                _cm.SelectedContact = _currentFirma;
                _cm.SelectedGewerk = comboBoxGewerke.Value;
                _accepted = true;
            } finally {
                _saving = false;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private static bool ValidateInput()
        {
            return true;
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            if (!_canEdit || _saving) return;
            var newFirma = new ContactInfoDb();
            using (var dlg = new FromContactDbDetails(Dc, _cm.Contacts, newFirma, _cm.Gewerke))
            {
                // A contact that is still empty after OK is not added.
                if (dlg.ShowDialog() == DialogResult.OK && !newFirma.IsEmpty()) {
                    _cm.AddContact(newFirma);
                    _currentFirma = newFirma;
                    SetForm();
                }
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (!_canEdit || _saving) return;
            if (firmenDbControl.SelectedFirma == null) {
                FormUtils.ShowMessageBoxWarning("Keine Firma ausgewählt!");
                return;
            }
            // The dialog edits a copy, so Cancel leaves the listed contact unchanged, and
            // oldAccessor keeps the state before the edit for UpdateContact.
            var copyFirma = new ContactInfoDb(firmenDbControl.SelectedFirma);
            // If the selected contact's Index is no longer in the collection, nothing happens.
            if (_cm.Contacts.Contains(copyFirma.Index)) {
                var oldAccessor = new ContactInfoDb(copyFirma);
                using (var dlg = new FromContactDbDetails(Dc, _cm.Contacts, copyFirma, _cm.Gewerke))
                {
                    if (dlg.ShowDialog() == DialogResult.OK && !copyFirma.IsEmpty()) {
                        _cm.UpdateContact(oldAccessor, copyFirma);
                        _currentFirma = copyFirma;
                        SetForm();
                    }
                }
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e) {
            if (!_canEdit || _saving) return;
            if (firmenDbControl.SelectedFirma == null) {
                FormUtils.ShowMessageBoxWarning("Keine Firma ausgewählt!");
                return;
            }
            _currentFirma = firmenDbControl.SelectedFirma;
            if (_currentFirma != null) {
                var result = AvaMessageBox.Show(
                    string.Format(new ComponentResourceManager(typeof(FormContactDatabaseMain)).GetString("ConfirmDeleteContact"), _currentFirma),
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes) return;
                _cm.RemoveContact(_currentFirma);
                SetForm();
            }
        }

        private void SetSaveDialog()
        {
            SetFileDialog(saveFileDialog, Properties.Resources.FormContactDatabaseMain_saveFileDialogTitle);
            saveFileDialog.FileName = _cm.ExportFileName;
            saveFileDialog.InitialDirectory = Dc.ConfigSys.PathCompanies;
        }

        public static void SetFileDialog(FileDialog fileDialog, string title)
        {
            fileDialog.Title = title;
            // Only the open dialog gets an "all files" entry; the empty string left for the save
            // dialog is filtered out below.
            string xmlType = fileDialog is OpenFileDialog
                ? $@"{Properties.Resources.FormContactDatabaseMain_AllFiles}(*.*)| *.*"
                : "";
            string excelType = $@"{Properties.Resources.FormContactDatabaseMain_ExcelFile}(*.xlsx)| *.xlsx; *.XLSX";

            // Example: the save dialog's filter holds only the Excel entry, while the open
            // dialog's holds Excel followed by all files. FilterIndex is 1-based, so Excel is
            // preselected in both.
            fileDialog.Filter = string.Join("|", new[] { excelType, xmlType }.Where(s => !string.IsNullOrEmpty(s)));
            fileDialog.FilterIndex = 1;
        }

        private readonly string _file;
        private LengthyOperation _lengthyOperation;
        private async void buttonExport_Click(object sender, EventArgs e)
        {
            // A running import or export blocks a second start.
            if (_lengthyOperation != null) return;
            SetSaveDialog();
            if (saveFileDialog.ShowDialog() != DialogResult.OK) return;
            try
            {
                // A fresh AvaError per run keeps reports and cancellation separate from earlier
                // exports.
                _aeExport = new AvaError(Properties.Resources.FormContactDatabaseMain_Export);
                _aeExport.InitCancelPossibility();
                _lengthyOperation = new LengthyOperation(Dc, _aeExport);
                _lengthyOperation.Show();
                await Export_DoWork();
                // Closed and cleared on success; finally repeats this after an exception, and the
                // null check there makes the repeat harmless.
                _lengthyOperation.Close();
                _lengthyOperation = null;
            }
            catch (Exception ex) { _aeExport.OnError(ex); }
            finally
            {
                _lengthyOperation?.Close();
                _lengthyOperation = null;
                // Restores the buttons Import_DoWork may have disabled, with import again
                // following the access result.
                buttonImport.Enabled = _canEdit;
                buttonExport.Enabled = true;
            }

            // The offer to open the file appears only when ShowReportWhenError returns true.
            if (!_aeExport.ShowReportWhenError(Dc, "Fehler beim Export", true)) return;
            if (AvaMessageBox.Show(Properties.Resources.FormContactDatabaseMain_ExportSuccessfulQNowOpenExcelFile, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // Shell execution lets the operating system open the .xlsx file with its
                    // associated program.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(saveFileDialog.FileName) { UseShellExecute = true });
                }
                catch (Exception ex) { FormUtils.ShowMessageBoxError(ex.Message); }
            }
        }

        private AvaError _aeExport;

        private async Task Export_DoWork()
        {
            var path = saveFileDialog.FileName;
            ContactDbExcelExport excelExport = new ContactDbExcelExport(Dc, path, _aeExport);
            _aeExport.Report(0, Properties.Resources.FormContactDatabaseMain_ExportContacts);
            try
            {
                // Failures of the exporter become a fatal entry on _aeExport instead of
                // propagating, so the caller's catch sees only errors from setting up the run.
                await excelExport.Run(_aeExport.Ct);
            }
            catch (Exception ex) { _aeExport.OnError(Properties.Resources.FormContactDatabaseMain_Export, ErrorType.Fatal, ex.Message); }
            // The done message is reported even after a failure.
            _aeExport.Report(0, Properties.Resources.FormContactDatabaseMain_ExportContactsDone);
        }

        private async void buttonImport_Click(object sender, EventArgs e)
        {
            if (!_canEdit || _saving) return;
            if (_lengthyOperation != null) return;
            SetOpenDialog();
            if (openFileDialog.ShowDialog() != DialogResult.OK) return;
            try
            {
                _aeImport = new AvaError(Properties.Resources.FormContactDatabaseMain_Import);
                // Reset to an empty collection first, so a failed or cancelled run leaves Count at
                // 0 and the merge below is skipped.
                _importedContacts = new ContactInfoDbCollection();
                _aeImport.InitCancelPossibility();
                _lengthyOperation = new LengthyOperation(Dc, _aeImport);
                _lengthyOperation.Show();
                await Import_DoWork();
                _lengthyOperation.Close();
                _lengthyOperation = null;
            }
            catch (Exception ex) { _aeImport.OnError(ex); }
            finally
            {
                _lengthyOperation?.Close();
                _lengthyOperation = null;
                buttonImport.Enabled = _canEdit;
                buttonExport.Enabled = true;
            }

            // Merging happens only when editing is allowed, the run was not cancelled, AvaError
            // reports success and at least one contact came in.
            if (_canEdit
                && !_aeImport.Ct.IsCancellationRequested
                && _aeImport.IsSuccessful()
                && _importedContacts.Count > 0)
            {
                // The question is asked only when contacts already exist; answering No clears them
                // before the merge.
                if (_cm.Contacts.Count > 0 && AvaMessageBox.Show(Properties.Resources.FormContactDatabaseMain_QKeepExistingContacts, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    _cm.ClearContacts();
                }

                _cm.UpdateGewerke(_importedGewerke);
                foreach (var contactImport in _importedContacts)
                {
                    // When the collection reports the imported contact as contained, the entry
                    // stored under the same Index is replaced; otherwise the contact is added.
                    if (_cm.Contacts.Contains(contactImport))
                    {
                        _cm.UpdateContact(_cm.Contacts[contactImport.Index], contactImport);
                    }
                    else
                    {
                        _cm.AddContact(contactImport);
                    }
                }
                // The trade combo box is rebuilt after the trades were updated from the file.
                firmenDbControl.InitGewerkeCombobox(new FormGewerkeEdit(Dc, _cm, _cm.SelectedGewerk));
                SetForm();
            }
            // The error report is offered whether or not anything was merged.
            _aeImport.ShowReportWhenError(Dc, "Fehler beim Import", true);
        }

        private ContactInfoDbCollection _importedContacts;
        private GewerkeCollection _importedGewerke;
        private AvaError _aeImport;

        private async Task Import_DoWork()
        {
            var path = openFileDialog.FileName;
            ContactDbExcelImport importer = new ContactDbExcelImport(Dc, path, _aeImport);
            _aeImport.Report(0, Properties.Resources.FormContactDatabaseMain_ImportContacts);
            // Both buttons stay disabled during the run; the caller's finally block enables them
            // again.
            buttonImport.Enabled = buttonExport.Enabled = false;
            try
            {
                await importer.Run(_aeImport.Ct);
                _importedContacts = importer.GetImported;
                _importedGewerke = importer.ImportedGewerke;
            }
            catch (Exception ex) { _aeImport.OnError(Properties.Resources.FormContactDatabaseMain_Import, ErrorType.Fatal, ex.Message); }
            _aeImport.Report(0, Properties.Resources.FormContactDatabaseMain_ImportContactsDone);
        }

        private void SetOpenDialog() {
            SetFileDialog(openFileDialog, Properties.Resources.FormContactDatabaseMain_openFileDialogTitle);
            openFileDialog.FileName = _cm.ImportFileName;
            openFileDialog.InitialDirectory = Dc.ConfigSys.PathCompanies;
        }

        private void buttonOkay_Click(object sender, EventArgs e)
        {
            // Closing with OK goes through FormClosing, which validates and commits before the
            // form really closes.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
