/*
 * Shows the failed and crashed resource drafts from BackupHandler.FailedSaves in a grid, newest
 * first, and lets the user open a draft's folder, export it to a zip file, delete it or discard
 * it. SetControl reloads the grid and SaveControl recomputes the button states and details text
 * from the current row, so the action methods end with one of them. The _busy flag is set while an
 * export or discard is awaited; it disables the actions, and while it is set OnFormClosing cancels
 * a running export instead of closing. Two static helpers work without an open dialog:
 * ReportPendingAtStartup queues notices about pending drafts on RecoveryWorkspace, and
 * ShowMaintenanceNotices shows the collected notices in one message box.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.Backup;
using LanbeVio.UiControls;
using System.ComponentModel;
using System.Diagnostics;

namespace AVALibrary.Misc
{
    /// <summary>
    /// Dialog anzeigen und verwalten, gescheiterte und gecrashte Ressourcenentwürfe
    /// </summary>
    public sealed class FormRecoveryDrafts : AvaForm
    {
        #region Instanzvariablen
        private readonly System.ComponentModel.ComponentResourceManager _resources;
        private readonly System.Windows.Forms.DataGridView _grid;
        private readonly System.Windows.Forms.TextBox _details;
        private readonly AvaButton _open;
        private readonly AvaButton _export;
        private readonly AvaButton _delete;
        private readonly AvaButton _discard;
        /// <summary>
        /// True while an export or discard is awaited; SaveControl then disables all actions and
        /// OnFormClosing refuses to close.
        /// </summary>
        private bool _busy;
        /// <summary>
        /// Error collector of the running export; it is set only from the start of
        /// ExportSelectedAsync to its end, so OnFormClosing can reach its cancellation source.
        /// </summary>
        private AvaError? _exportErrors;

        /// <summary>
        /// Null when the grid is empty or has no current row; otherwise it is the draft record
        /// bound to that row.
        /// </summary>
        private RecoveryDraftInfo? Selected => _grid.CurrentRow?.DataBoundItem as RecoveryDraftInfo;
        #endregion

        #region Hilfsfunktion
        /// <summary>
        /// Ressource anhand des Namens finden
        /// </summary>
        /// <param name="name">Name der Ressource, Einhaltung der Konventionen notwendig</param>
        /// <returns>Anzeigetext</returns>
        private string R(string name) => _resources.GetString(name) ?? name;
        #endregion

        #region Konstruktor
        /// <summary>
        /// Initialisiert das Draft-Recovery-Fenster.
        /// </summary>
        /// <param name="dc">Laufzeitkontext der AVA-Komponentenbibliothek.</param>
        public FormRecoveryDrafts(DataControl dc) : base(dc, null, false)
        {
            // R looks texts up here and falls back to the key itself, so a missing resource shows
            // as, for example, "Close".
            _resources = new ComponentResourceManager(typeof(FormRecoveryDrafts));
            // With full-row selection, single selection and read-only cells, CurrentRow always
            // stands for exactly one draft; AutoGenerateColumns is off, so only the three columns
            // added below appear.
            _grid = new DataGridView { Name = "drafts", Dock = System.Windows.Forms.DockStyle.Fill, ReadOnly = true, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false, MultiSelect = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            _details = new System.Windows.Forms.TextBox { Name = "details", Dock = System.Windows.Forms.DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = System.Windows.Forms.ScrollBars.Vertical };
            _open = new AvaButton { Name = "openFolder", AutoSize = true }; _export = new AvaButton { Name = "exportDraft", AutoSize = true }; _delete = new AvaButton { Name = "deleteDraft", AutoSize = true }; _discard = new AvaButton { Name = "discardDraft", AutoSize = true };
            // This button is also assigned as CancelButton further down, so Escape closes the form
            // as well, and both ways pass through OnFormClosing.
            var closeButton = new AvaButton { Text = R("Close"), DialogResult = System.Windows.Forms.DialogResult.Cancel, AutoSize = true };
            var refreshButton = new AvaButton { Name = "refreshDrafts", Text = R("Refresh"), AutoSize = true };

            Text = R("Title");
            Name = nameof(FormRecoveryDrafts);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new Size(940, 570);
            MinimumSize = new Size(660, 420);
            // The four rows hold the notice, the grid (75 % of the free height), the details box
            // (25 %) and the buttons.
            var layout = new System.Windows.Forms.TableLayoutPanel { Dock = System.Windows.Forms.DockStyle.Fill, ColumnCount = 1, RowCount = 4, Padding = new(8) };
            layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100));
            layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 75));
            layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25));
            layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            // A maximum height of 0 leaves the height unlimited, so the text wraps at 900 pixels
            // and the label grows downwards.
            var notice = new System.Windows.Forms.Label { Name = "retentionNotice", Text = R("Notice"), AutoSize = true, Dock = System.Windows.Forms.DockStyle.Fill, MaximumSize = new Size(900, 0) };
            layout.Controls.Add(notice, 0, 0);
            layout.Controls.Add(_grid, 0, 1);
            layout.Controls.Add(_details, 0, 2);
            _ = _grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(RecoveryDraftInfo.ResourceDirectory), HeaderText = R("Resource"), AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, FillWeight = 55 });
            // Format "g" shows the short date and time; the value is displayed as stored in
            // CreatedUtc, without conversion.
            _ = _grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(RecoveryDraftInfo.CreatedUtc), HeaderText = R("Created"), AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, FillWeight = 20, DefaultCellStyle = new DataGridViewCellStyle { Format = "g" } });
            _ = _grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(RecoveryDraftInfo.Detail), HeaderText = R("Status"), AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, FillWeight = 45 });
            var actions = new System.Windows.Forms.FlowLayoutPanel { Dock = System.Windows.Forms.DockStyle.Fill, AutoSize = true, WrapContents = true };
            _open.Text = R("Open"); _export.Text = R("Export"); _delete.Text = R("Delete"); _discard.Text = R("Discard");
            actions.Controls.AddRange([_open, _export, _delete, _discard, refreshButton, closeButton]);
            layout.Controls.Add(actions, 0, 3);
            Controls.Add(layout);
            CancelButton = closeButton;

            //events
            _grid.SelectionChanged += (_, _) => SaveControl();
            // The null-forgiving access relies on the button being enabled only for a selected
            // draft with a known state; if starting explorer fails, RunAction shows the message.
            _open.Click += (_, _) => RunAction(() => Process.Start(new ProcessStartInfo("explorer.exe") { UseShellExecute = true, ArgumentList = { Selected!.Directory } }));
            // The handlers await the tasks, so the UI thread stays responsive while the export or
            // discard runs.
            _export.Click += async (_, _) => await ExportSelectedAsync();
            _delete.Click += (_, _) => DeleteSelected();
            _discard.Click += async (_, _) => await DiscardSelectedAsync();
            refreshButton.Click += (_, _) => SetControl();
            // The grid is first filled on Load; until then the SaveControl call at the end of the
            // constructor sees no row and disables all actions.
            Load += (_, _) => SetControl();

            //zuletzt durchzuführen
            SaveControl();
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Gesammelte Wartungshinweise anzeigen.
        /// </summary>
        /// <param name="owner">Übergeordnetes Formularfenster.</param>
        internal static void ShowMaintenanceNotices(System.Windows.Forms.Form owner)
        {
            var notices = RecoveryWorkspace.TakeNotices();
            // If nothing has been collected, no message box appears.
            if (notices.Count == 0) return;
            var resources = new ComponentResourceManager(typeof(FormRecoveryDrafts));
            // The body is the MaintenanceNotice text, then a blank line, then the notices, each
            // separated from the next by a blank line.
            System.Windows.Forms.MessageBox.Show(owner, resources.GetString("MaintenanceNotice") + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine + Environment.NewLine, notices), resources.GetString("Title")!, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        /// <summary>
        /// DataGrid mit Daten fuellen
        /// </summary>
        private void SetControl()
        {
            // Sorted by CreatedUtc descending so the newest draft is on top; if listing throws,
            // RunAction shows the error and the previous DataSource stays bound.
            RunAction(() => _grid.DataSource = BackupHandler.FailedSaves.List().OrderByDescending(draft => draft.CreatedUtc).ToList());
            SaveControl();
        }

        /// <summary>
        /// Aktualisierung der Schaltflächen.
        /// </summary>
        private void SaveControl()
        {
            var selected = Selected;
            // Open and export need any known state; delete needs CanDeleteAutomatically; discard
            // needs CanDiscard without CanDeleteAutomatically, so Delete and Discard are never
            // enabled together, e.g. with both flags true only Delete is enabled.
            _open.Enabled = _export.Enabled = !_busy && selected is not null && selected.State != RecoverySetState.InvalidOrUnknown;
            _delete.Enabled = !_busy && (selected?.CanDeleteAutomatically ?? false);
            _discard.Enabled = !_busy && selected is not null && selected.CanDiscard && !selected.CanDeleteAutomatically;
            // Shows the status text and the directory path on two lines, and is empty when no
            // draft is selected.
            _details.Text = selected is null ? "" : selected.Detail + Environment.NewLine + selected.Directory;
        }

        /// <summary>
        /// Export mit Fortschritsdialog
        /// </summary>
        private async Task ExportSelectedAsync()
        {
            var selected = Selected;
            if (selected is null) return;
            // With OverwritePrompt off, the dialog does not ask about an existing target file;
            // ExportAsync receives the chosen path as it is.
            using var dialog = new System.Windows.Forms.SaveFileDialog { Title = R("Export"), Filter = R("ExportFilter"), FileName = "AVA-Entwurf.ava-draft.zip", OverwritePrompt = false, InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) };
            if (dialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;
            // The busy flag must be set before SaveControl so the buttons are disabled for the
            // whole export.
            _busy = true;
            _exportErrors = new AvaError(_export.Text);
            _exportErrors.InitCancelPossibility();
            SaveControl();
            using var operation = new LengthyOperation(Dc, _exportErrors);
            operation.Show(this);
            // A cancelled export, such as one cancelled by closing the window, is recorded as an
            // Information entry, and any other exception is recorded as an error in the same
            // collector.
            try { await BackupHandler.FailedSaves.ExportAsync(selected.Directory, dialog.FileName, _exportErrors, R("ExportProgress")); }
            catch (OperationCanceledException) { _exportErrors.OnError(R("Export"), ErrorType.Information, R("ExportCancelled"), []); }
            catch (Exception exc) { _exportErrors.OnError(exc, ""); }
            finally
            {
                // The progress window closes and _busy is cleared before the report appears, so
                // the form can be closed again afterwards.
                operation.Close();
                _busy = false;
                SaveControl();
            }
            _exportErrors.ShowReportWhenError(Dc, R("Error"));
            // After the cancellation source is disposed, the field is cleared, so a later close
            // does not try to cancel a disposed source.
            _exportErrors.Cts?.Dispose();
            _exportErrors = null;
        }

        /// <inheritdoc/>
        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
        {
            // While busy, closing is refused; during an export the export is also cancelled, and
            // during a discard _exportErrors is null, so closing is just blocked until it ends.
            base.OnFormClosing(e);
            if (!_busy) return;
            _exportErrors?.Cts?.Cancel();
            e.Cancel = true;
        }

        /// <summary>
        /// Verwerfen eines Eintrages nach Rückfrage
        /// </summary>
        private async Task DiscardSelectedAsync()
        {
            var selected = Selected;
            // Same condition as the Discard button, checked again because the method can be
            // reached when the button state is stale.
            if (selected is null || !selected.CanDiscard) return;
            if (System.Windows.Forms.MessageBox.Show(this, string.Format(R("DiscardQuestion"), selected.ResourceDirectory), Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes) return;
            _busy = true;
            SaveControl();
            // A failure is shown in a message box; in either case the finally block clears busy
            // and reloads the grid, because the draft may already be gone.
            try { await BackupHandler.FailedSaves.DiscardAsync(selected.Directory); }
            catch (Exception exc) { System.Windows.Forms.MessageBox.Show(this, exc.Message, R("Error"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); }
            finally
            {
                _busy = false;
                SetControl();
            }
        }

        /// <summary>
        /// Eintrag löschen
        /// </summary>
        private void DeleteSelected()
        {
            var selected = Selected;
            if (selected is null || !selected.CanDeleteAutomatically) return;
            if (System.Windows.Forms.MessageBox.Show(this, string.Format(R("DeleteQuestion"), selected.ResourceDirectory), this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes) return;
            // Delete runs synchronously; a failure is shown by RunAction, and the grid is reloaded
            // either way.
            RunAction(() => BackupHandler.FailedSaves.Delete(selected.Directory));
            SetControl();
        }

        /// <summary>
        /// Aktion ausführen, Fehler melden
        /// </summary>
        /// <param name="action">Auszuführende Aktion</param>
        private void RunAction(Action action)
        {
            // Every exception is caught and its message is shown with the localized Error title;
            // nothing is rethrown.
            try { action(); } catch (Exception exc) { System.Windows.Forms.MessageBox.Show(this, exc.Message, R("Error"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); }
        }

        /// <summary>
        /// Prüft offene Ressourceneinträge beim Start und meldet sie.
        /// </summary>
        internal static void ReportPendingAtStartup()
        {
            try
            {
                // Each pending draft adds one notice keyed by its ResourceDirectory, with the
                // directory and the detail on two lines.
                foreach (var pendingDraft in BackupHandler.FailedSaves.Pending())
                {
                    RecoveryWorkspace.AddNotice(pendingDraft.ResourceDirectory, pendingDraft.ResourceDirectory + Environment.NewLine + pendingDraft.Detail);
                }
            }
            catch (Exception exc)
            {
                // If listing the pending drafts fails, a single notice under the key
                // "SaveRecovery" carries the exception message, and the startup check does not
                // throw.
                RecoveryWorkspace.AddNotice("SaveRecovery", exc.Message);
            }
        }
        #endregion
    }
}
