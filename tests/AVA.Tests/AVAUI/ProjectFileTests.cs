/*
 * Drives the main window's Projekt menu end to end. Each test adds positions, then saves, opens,
 * appends, closes or restores through the real dialogs, and checks the reloaded positions and
 * quantities, the dirty flag, the bytes of the saved file and the messages MainWindow collects.
 * xUnit builds a new instance of the class for every test, so each test gets its own MainWindow,
 * which Dispose releases afterwards. The helpers fill the save dialog, answer a question box by
 * its DialogResult, pick an LV in the open dialog's tree or click an entry of the recent list.
 * After a job they wait until the window is idle, and only then are the results read.
 */
using System.Reflection;
using System.Windows.Forms;
using AVA.Tests.AVAUI.Mb;
using AVALibrary.ExchangeUi;
using AVALibrary.General;
using AVALibrary.Misc;
using AVAUI.General;
using DevExpress.XtraRichEdit;
using LanbeVio;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.FileOperations.Backup;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVAUI
{
    /// <summary>
    /// The project file jobs of the main window (menu Projekt), behind the licence check (see MainWindow).
    /// </summary>
    public class ProjectFileTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        /// <summary>
        /// Clicks the menu item, which is Save as unless a test passes Save for an unnamed project,
        /// and fills the save dialog it opens. The project and LV names are set as the combo boxes'
        /// text rather than picked from their lists.
        /// </summary>
        private void SaveAs(string project, string lv, string menuItem = "menuProjektSaveAs") =>
            _mw.Answer<FormProjectSaveDialog>(() => _mw.Click(menuItem), d =>
            {
                FormDriver.Find<ComboBox>(d, "comboBoxProject").Text = project;
                FormDriver.Find<ComboBox>(d, "comboBoxLv").Text = lv;
                FormDriver.Find<Button>(d, "buttonOK").PerformClick();
            });

        /// <summary>Clicks the menu item; the question it asks is answered with <paramref name="answer"/>.</summary>
        private void ClickAnswering(string menuItem, DialogResult answer) =>
            _mw.Answer<Form>(() => _mw.Click(menuItem), box =>
                FormDriver.All(box).OfType<Button>().First(b => b.DialogResult == answer).PerformClick());

        /// <summary>
        /// Returns null when no LeistungsPosition carries the Stichwort, which lets the tests
        /// assert that a position is gone. SingleOrDefault throws when two positions share the
        /// keyword, so every test gives its positions distinct keywords.
        /// </summary>
        private LeistungsPosition Find(string stichwort) =>
            _mw.Dc.Project.Positions.OfType<LeistungsPosition>().SingleOrDefault(p => p.Stichwort == stichwort);

        /// <summary>
        /// Finds the recent-list entry under the Projekt menu by its exact text, e.g. "Schule | LV:
        /// Rohbau" after saving project Schule with LV Rohbau. First throws when no entry has that
        /// text.
        /// </summary>
        private void OpenRecent(string entry)
        {
            ((ToolStripMenuItem)_mw.Item("menuProject")).DropDownItems.OfType<ToolStripMenuItem>()
                .First(i => i.Text == entry).PerformClick();
            // Waits until the window is idle, so the checks that follow see the opened project.
            _mw.WaitIdle();
        }

        /// <summary>Clicks the menu item; in the open dialog it shows, the LV is picked in the tree of the projects folder's index.</summary>
        private void PickInOpenDialog(string menuItem, string project, string lv, bool rebuildIndex = false)
        {
            _mw.Answer<FormProjectOpenDialog>(() => _mw.Click(menuItem), d =>
            {
                // With rebuildIndex the index is rebuilt from the folder first. That way an LV
                // that exists only as files on disk appears in the tree, as in the old-format
                // tests once the .ATX is deleted.
                if (rebuildIndex)
                    FormDriver.Find<Button>(d, "buttonRefreshProjects").PerformClick();
                var tree = FormDriver.Find<TreeView>(d, "ProjectTreeView");
                // Nodes are looked up by key: the project name at the top level and the LV name
                // beneath it. A missing project node yields null, so the lookup of its child
                // throws.
                tree.SelectedNode = tree.Nodes[project].Nodes[lv];
                FormDriver.Find<Button>(d, "buttonOK").PerformClick();
            });
            _mw.WaitIdle();
        }

        /// <summary>
        /// The project's file path with whatever extension it has replaced by .ATX. The old-format
        /// tests derive the .AT0 and .AT1 paths from it the same way.
        /// </summary>
        private string SavedFile => Path.ChangeExtension(_mw.Dc.Project.Id.ProjektFilePath, ".ATX");

        [Fact]
        public void SavedProjectOpensAgainFromTheRecentList()
        {
            _mw.Show();
            _mw.AddPosition("Estrich", 12.5m);
            // The row count is taken before saving, so the reopened project is compared as a whole
            // and not only by its one position.
            var rows = _mw.Dc.Project.Positions.Count;
            SaveAs("Schule", "Rohbau");
            Assert.Empty(_mw.Messages);

            // The project was just saved, so New is clicked without answering a question.
            _mw.Click("menuProjektNew");
            _mw.WaitIdle();
            Assert.Empty(_mw.Dc.Project.Positions);

            OpenRecent("Schule | LV: Rohbau");

            Assert.Empty(_mw.Messages);
            Assert.Equal(rows, _mw.Dc.Project.Positions.Count);
            var pos = Find("Estrich");
            Assert.Equal(12.5m, pos.Menge.GetSum(pos.Einheit, _mw.Dc.Config.Mro));
            // A freshly opened project must not count as changed.
            Assert.False(_mw.Dc.Project.IsDirty);
        }

        [Fact]
        public void NewAfterAChangeSavesItWhenAsked()
        {
            _mw.Show();
            _mw.AddPosition("Estrich", 12.5m);
            SaveAs("Schule", "Rohbau");
            // Putz is added after the save, so the project is dirty and New asks whether to save.
            // Yes writes Putz into the file, which is why both positions come back.
            _mw.AddPosition("Putz", 3m, "02");

            ClickAnswering("menuProjektNew", DialogResult.Yes);
            _mw.WaitIdle();
            Assert.Empty(_mw.Dc.Project.Positions);

            OpenRecent("Schule | LV: Rohbau");

            Assert.Empty(_mw.Messages);
            Assert.NotNull(Find("Estrich"));
            Assert.NotNull(Find("Putz"));
        }

        [Fact]
        public void CloseAsksToSaveAChangeCancelKeepsTheWindowNoLeavesTheFileAsSaved()
        {
            _mw.Show();
            _mw.AddPosition("Estrich", 12.5m);
            SaveAs("Schule", "Rohbau");
            // The bytes of the file as first saved, kept to show later that closing with No leaves
            // the file untouched.
            var saved = File.ReadAllBytes(SavedFile);
            _mw.AddPosition("Putz", 3m, "02");

            // Cancel must abort the close: the form stays alive, and the unsaved Putz still marks
            // the project dirty.
            ClickAnswering("menuProjektClose", DialogResult.Cancel);
            Assert.False(_mw.Form.IsDisposed);
            Assert.True(_mw.Dc.Project.IsDirty);

            ClickAnswering("menuProjektClose", DialogResult.No);
            // No closes without saving; the test waits for the form to be disposed before it
            // compares the file.
            MainWindow.WaitFor(() => _mw.Form.IsDisposed, 30, "for the window to close");

            Assert.Empty(_mw.Messages);
            Assert.Equal(saved, File.ReadAllBytes(SavedFile));
        }

        [Fact]
        public void AutosavedProjectIsRestoredAtTheNextStart()
        {
            _mw.Show();
            _mw.AddPosition("Estrich", 12.5m);
            // The autosave timer's handler is private, so it is invoked through reflection with a
            // null sender instead of waiting for the timer to fire.
            typeof(FormMain).GetMethod("timerAutosave_Tick", BindingFlags.Instance | BindingFlags.NonPublic)!
                .Invoke(_mw.Form, [null, EventArgs.Empty]);
            // The autosave writes an .ATX into Globals.PathWork; the restart happens only once
            // such a file exists.
            MainWindow.WaitFor(() => Directory.GetFiles(Globals.PathWork, "*.ATX").Length > 0, 30, "for the autosave");

            _mw.Restart();

            // The restore at the start shows itself as an AvaMessageBoxDialog, and the restored
            // project is marked dirty.
            Assert.Contains(_mw.Messages, m => m.StartsWith("AvaMessageBoxDialog"));
            var pos = Find("Estrich");
            Assert.Equal(12.5m, pos.Menge.GetSum(pos.Einheit, _mw.Dc.Config.Mro));
            Assert.True(_mw.Dc.Project.IsDirty);
        }

        [Fact]
        public void SavedProjectOpensThroughTheOpenDialog()
        {
            _mw.Show();
            _mw.AddPosition("Estrich", 12.5m);
            SaveAs("Schule", "Rohbau");
            _mw.Click("menuProjektNew");
            _mw.WaitIdle();

            PickInOpenDialog("menuProjektOpen", "Schule", "Rohbau");

            Assert.Empty(_mw.Messages);
            // The LV name in the project's Id shows which LV the dialog loaded.
            Assert.Equal("Rohbau", _mw.Dc.Project.Id.LeistungsverzeichnisName);
            var pos = Find("Estrich");
            Assert.Equal(12.5m, pos.Menge.GetSum(pos.Einheit, _mw.Dc.Config.Mro));
        }

        [Fact]
        public void AppendedProjectAddsItsPositionsAndQuantities()
        {
            _mw.Show();
            _mw.AddPosition("Estrich", 12.5m);
            SaveAs("Schule", "Rohbau");
            _mw.Click("menuProjektNew");
            _mw.WaitIdle();
            // The new project holds its own Estrich of 2 and a Putz. Appending the saved Rohbau,
            // with its Estrich of 12.5, gives Estrich 2 + 12.5 = 14.5, while Putz, which exists
            // only in the current project, stays.
            _mw.AddPosition("Estrich", 2m);
            _mw.AddPosition("Putz", 3m, "02");

            // appended with the dialog's preset "Addieren": the same position's quantities are summed
            PickInOpenDialog("menuProjectAppend", "Schule", "Rohbau");

            Assert.Empty(_mw.Messages);
            var estrich = Find("Estrich");
            Assert.Equal(14.5m, estrich.Menge.GetSum(estrich.Einheit, _mw.Dc.Config.Mro));
            Assert.NotNull(Find("Putz"));
        }

        [Fact]
        public void SaveAsksANewProjectsNameThenSavesInPlaceAndRestoreBringsBackTheStateBefore()
        {
            _mw.Show();
            _mw.AddPosition("Estrich", 12.5m);
            // a new project has no name yet: Save asks for it as Save as does
            SaveAs("Schule", "Rohbau", "menuProjektSave");
            // The bytes of the first save, to show that the in-place Save writes a different file
            // once Putz is added.
            var saved = File.ReadAllBytes(SavedFile);
            _mw.AddPosition("Putz", 3m, "02");

            // the named project is saved into its file without a dialog; the save keeps a backup of what the folder held
            _mw.Click("menuProjektSave");
            Assert.Empty(_mw.Messages);
            Assert.False(_mw.Dc.Project.IsDirty);
            Assert.NotEqual(saved, File.ReadAllBytes(SavedFile));

            // Zusätze > Sicherung wiederherstellen: the project backup listed, restored over the folder and opened again
            _mw.Answer<FormBackupRestore>(() => _mw.Click("menuZusaetzeBackupRestore"), d =>
            {
                // Show results lists the backups. Assert.Single requires exactly one, and the
                // value of its Id cell selects that row in the grid.
                FormDriver.Find<Button>(d, "buttonShowResults").PerformClick();
                var grid = FormDriver.Find<AvaDataGridView>(d, "dataGridViewBackupResults");
                grid.SelectedIndex = Assert.Single(grid.Rows.Cast<DataGridViewRow>()).Cells["Id"].Value.ToString();
                FormDriver.Find<Button>(d, "buttonRestore").PerformClick();
            });
            _mw.WaitIdle();

            // Restoring over the existing folder asks whether to overwrite, and that is the only
            // message expected. The reopened project holds the state of the first save: Estrich
            // without Putz.
            Assert.Equal("AvaMessageBoxDialog: Der Ordner existiert bereits. Überschreiben?", Assert.Single(_mw.Messages));
            Assert.Equal("Rohbau", _mw.Dc.Project.Id.LeistungsverzeichnisName);
            Assert.NotNull(Find("Estrich"));
            Assert.Null(Find("Putz"));
        }

        [Fact]
        public void ProjectInTheOldFormatOnlyOpensFromItsAt0()
        {
            _mw.Show();
            // Einstellungen: projects are also saved in the old format (.AT0/.AT1 and the files beside them)
            _mw.Dc.ConfigPrg.SaveProjectsInOldFormat = true;
            var pos = _mw.AddPosition("Estrich", 12.5m);
            // a text of the LV's own (Z), as the user writes them in the free-text book, with its long text
            var text = _mw.Dc.Project.Zusatzpositionen[pos.TextIndex];
            // Both the text and the position are marked as a project addition, as a text from the
            // LV's own free-text book would be.
            text.Herkunft = pos.Herkunft = PosHerkunft.Projektzusatz;
            text.SetLangtext((LargeString)"<p>Estrich schwimmend, Stärke 5 cm</p>");
            // the book the window shows while its positions are inserted; the old format records it
            _mw.Dc.Project.SelectedLb = pos.Leistungsbuch;
            SaveAs("Schule", "Rohbau");
            // Both old-format files must exist beside the .ATX before the .ATX is deleted.
            Assert.True(File.Exists(Path.ChangeExtension(SavedFile, ".AT0")) && File.Exists(Path.ChangeExtension(SavedFile, ".AT1")));
            // an LV as the old program left it: no .ATX
            File.Delete(SavedFile);
            _mw.Click("menuProjektNew");
            _mw.WaitIdle();

            // the dialog's index is rebuilt from the folder, where the LV stands only in the old format
            PickInOpenDialog("menuProjektOpen", "Schule", "Rohbau", true);

            Assert.Empty(_mw.Messages);
            Assert.Equal("Rohbau", _mw.Dc.Project.Id.LeistungsverzeichnisName);
            // The reopened project holds new position objects, so Estrich is looked up again.
            pos = Find("Estrich");
            Assert.Equal(12.5m, pos.Menge.GetSum(pos.Einheit, _mw.Dc.Config.Mro));
            // its long text (read from the .AT2) shows, also after a save and a reopen
            Assert.Equal("Estrich schwimmend, Stärke 5 cm", LongText("Estrich"));
            // Saving the opened project and reopening it from the recent list checks that the long
            // text read from the old files also survives a normal save.
            _mw.Click("menuProjektSave");
            _mw.WaitIdle();
            _mw.Click("menuProjektNew");
            _mw.WaitIdle();
            OpenRecent("Schule | LV: Rohbau");
            Assert.Equal("Estrich schwimmend, Stärke 5 cm", LongText("Estrich"));
            Assert.Empty(_mw.Messages);
        }

        [Fact]
        public void ProjectInTheOldFormatIsRestoredFromTheBackupOfItsOpeningUnderANewName()
        {
            _mw.Show();
            _mw.Dc.ConfigPrg.SaveProjectsInOldFormat = true;
            var pos = _mw.AddPosition("Estrich", 12.5m);
            _mw.Dc.Project.SelectedLb = pos.Leistungsbuch;
            SaveAs("Schule", "Rohbau");
            File.Delete(SavedFile);
            _mw.Click("menuProjektNew");
            _mw.WaitIdle();
            // opening it from its .AT0 first keeps a backup of the old files
            PickInOpenDialog("menuProjektOpen", "Schule", "Rohbau", true);
            // Opening from the .AT0 leaves its backup under the AvaAltImport folder of
            // Globals.PathBackup. The test waits until a Rohbau.AT0 appears anywhere below that
            // folder before it opens the restore window.
            var backups = Path.Combine(Globals.PathBackup, "AvaAltImport");
            MainWindow.WaitFor(() => Directory.Exists(backups) && Directory.GetFiles(backups, "Rohbau.AT0", SearchOption.AllDirectories).Length > 0, 30, "for the backup");

            // Zusätze > Sicherung wiederherstellen, kind "AVA-Projektdateien-Alt": the backup listed with its positions, restored under the name typed
            _mw.Answer<FormBackupRestore>(() => _mw.Click("menuZusaetzeBackupRestore"), d =>
            {
                var kind = FormDriver.Find<ComboBox>(d, "comboBoxBackup");
                // The backup kind is picked by the exact text of BackupType.AvaAltImport.
                // FindStringExact returns -1 when the combo box shows no such entry.
                kind.SelectedIndex = kind.FindStringExact(BackupType.AvaAltImport.ToString());
                FormDriver.Find<Button>(d, "buttonShowResults").PerformClick();
                var grid = FormDriver.Find<AvaDataGridView>(d, "dataGridViewBackupResults");
                var row = Assert.Single(grid.Rows.Cast<DataGridViewRow>());
                // The listed backup's Anzahl must equal the number of positions the project holds.
                Assert.Equal(_mw.Dc.Project.Positions.Count, Convert.ToInt32(row.Cells["Anzahl"].Value));
                grid.SelectedIndex = row.Cells["Id"].Value.ToString();
                // Restore asks for a name in a second dialog, where Schule alt is typed and
                // confirmed.
                _mw.Answer<FormBackupRestoreSetName>(() => FormDriver.Find<Button>(d, "buttonRestore").PerformClick(), n =>
                {
                    FormDriver.Find<TextBox>(n, "textBoxNameNew").Text = "Schule alt";
                    FormDriver.Find<Button>(n, "buttonOkay").PerformClick();
                });
                // The restored folder is matched with a wildcard, so any project folder whose name
                // begins with Schule alt counts. Inside it, the LV folder Rohbau must hold
                // Rohbau.AT0.
                MainWindow.WaitFor(() => Directory.GetDirectories(_mw.Dc.ConfigSys.PathProjects, "Schule alt*")
                    .Any(p => File.Exists(Path.Combine(p, "Rohbau", "Rohbau.AT0"))), 30, "for the restored files");
                d.Close();
            });

            Assert.Empty(_mw.Messages);
        }

        /// <summary>Langtext (F4) for the LV's row <paramref name="stichwort"/>: the text its window shows.</summary>
        private string LongText(string stichwort)
        {
            var grid = _mw.Form.dataGridViewMain;
            // The row is found by its Stichwort cell and selected through the value of its
            // PosIndex cell. Single throws when no row, or more than one, shows the keyword.
            grid.SelectedIndex = (string)grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Stichwort"].Value == stichwort).Cells["PosIndex"].Value;
            _mw.Field<Button>("buttonLangtext").PerformClick();
            // The long text opens as a FormLangtextView, which is disposed when the method
            // returns, after its text has been read.
            using var window = Application.OpenForms.OfType<FormLangtextView>().Single();
            // The text of the single RichEditControl is trimmed, so the paragraph set as HTML
            // earlier compares as its plain words.
            return FormDriver.All(window).OfType<RichEditControl>().Single().Text.Trim();
        }

        [Fact]
        public void OpenDialogReportsAProjectsFolderItCannotReadAndOkKeepsItOpen()
        {
            _mw.Show();
            // the projects folder on a network drive that is not there
            _mw.Dc.ConfigSys.PathProjects = Path.Combine(_mw.Root, "Netzlaufwerk", "Projekte");
            var stayed = false;
            // OK is pressed while the folder cannot be read. stayed is read before Abbrechen,
            // while the dialog should still show, and Abbrechen then closes it.
            _mw.Answer<FormProjectOpenDialog>(() => _mw.Click("menuProjektOpen"), d =>
            {
                FormDriver.Find<Button>(d, "buttonOK").PerformClick();
                stayed = d.Visible;
                FormDriver.Find<Button>(d, "buttonAbbrechen").PerformClick();
            });
            _mw.WaitIdle();

            Assert.True(stayed);
            // The failure appears as exactly one error protocol window, and nothing has been
            // loaded.
            Assert.StartsWith("FormErrorProtocol", Assert.Single(_mw.Messages));
            Assert.Empty(_mw.Dc.Project.Positions);
        }
    }
}
