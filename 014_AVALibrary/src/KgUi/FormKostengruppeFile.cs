/*
 * Runs the dialog that edits the list of cost-group files, working on CurrentItems as a working
 * copy of KostengruppenManager.KgFiles. Edits stay in the form, and file renames and deletions are
 * collected in two sets. Only CommitData writes the list, renames and deletions back through
 * KostengruppenManager. Editing is switched on only after an access check of the price folder and
 * its KG.DEF file, which runs when the form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.FileOperations.Access;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.Properties;
// ReSharper disable LocalizableElement

namespace AVALibrary.KgUi
{
    [DesignerCategory("")]       // Fehlerunterdrückung
    public class FormKostengruppeFile : FormAvaItemListManager<KostengruppenFile> // Formular zum Bearbeiten der Kostengruppendateien
    {
        // Kann dieses Formular editieren?
        private bool _canEdit = false;

        // Kontrolle
        protected override bool MutationsAllowed => _canEdit;

        /// <summary>
        /// Maps a file's new path to its previous path. Keys ignore case, so a second rename to the
        /// same new path replaces the earlier entry.
        /// </summary>
        private readonly Dictionary<string, string> _renames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Paths of files the user agreed to remove from disk, handed over only at save.
        /// </summary>
        private readonly HashSet<string> _deletions = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        // Konstruktor
        public FormKostengruppeFile(DataControl dc, string selectedKgf) : // Erstellt eine neue Instanz und initialisiert das Formular
            base(dc, "177")
        {
            // Validators are set after the initializer, and the property control after InitData,
            // which is the order this constructor keeps.
            FormGenericListManagerData<KostengruppenFile> vm = new FormGenericListManagerData<KostengruppenFile>(
                KostengruppenManager.KgFiles,
                "Kostengruppen-Dateien",
                "Datei",
                "Gliederung")
            {
                SingularTitle = new ComponentResourceManager(typeof(FormKostengruppeFile)).GetString("SingularTitle"),
                WindowSize = dc.ConfigMch.WsFormKgFile,
                SelectMode = true,
                InitialSelectedItem = selectedKgf,
                IdColInputLength = 9,
                IdColWidth = 80,
                IdColForceUpperCase = true,
                IdColName = "KG-Datei",
                DataColName = "Gliederung"
            };

            vm.ValidateDataCol = Validator.CheckKgFileGliederung;
            vm.ValidateIdCol = Validator.CheckKgFileBezeichnung;

            vm.ShowPropertyInButtonCol = true;

            InitData(vm);

            // The details control gets the same collection as the grid, so imports and edits act
            // on one list.
            SelectorDetailsKostengruppeFile formDetails = new SelectorDetailsKostengruppeFile(dc, (KostengruppenFileCollection)CurrentItems);
            vm.PropertyControl = formDetails;
            formDetails.FileImported += FormDetailsOnFileImported;

            // Write protection
            var access = new ResourceEditBinding(this, () =>
            [
                new ResourceTarget(Path.Combine(dc.ConfigSys.PathPrices, "KG.DEF"), ResourceOperation.Modify, isFolder: false),
                new ResourceTarget(dc.ConfigSys.PathPrices, ResourceOperation.Create, isFolder: true)
            ], allowed => {
                // The callback may run more than once, so each run sets every dependent flag
                // again.
                _canEdit = allowed;
                ApplyMutationAccess();

                var s = new ComponentResourceManager(GetType()).GetString("DirectoryReadOnly");
                if (!string.IsNullOrEmpty(s))
                {
                    // The read-only marker is first removed from the title and then added back
                    // only when access is denied, so repeated checks do not stack it.
                    Text = Text.Replace(s, "") + (allowed ? "" : s);
                }

                formDetails.CanImport = allowed;
            });
            Shown += (_, _) => access.RefreshAsync();
        }

        private void FormDetailsOnFileImported(object sender, EventArgsTyped<KostengruppenFile> e)
        {
            // An imported file replaces the entry at its own Index, and SetDataGrid(null) redraws
            // the grid.
            CurrentItems[e.Value.Index] = e.Value;
            SetDataGrid(null);
        }

        protected override void SaveWindowSizeOnClose(string windowSize)
        {
            Dc.ConfigMch.WsFormKgFile = windowSize;
        }

        protected override void CommitData()
        {
            // Indexes are renumbered before saving so they match the list order.
            CurrentItems.UpdateIndex();
            // Speichern
            if (!KostengruppenManager.TrySaveKgDefFile(Ae, (KostengruppenFileCollection)CurrentItems, _renames, _deletions))
            {
                // If saving fails, the manager is not changed and the working copy stays as it is.
                return;
            }

            // Änderungen auch in Kopie von Manager Übergeben
            KostengruppenManager.ChangeFiles((KostengruppenFileCollection)CurrentItems);

            // Übergabe der aktuell im Formular ausgewählten KG-Datei an den KostengruppenManager (falls eine ausgewählt ist)
            if (CurrentItem != null)
            {
                // The file selected in the grid becomes the current cost-group file.
                KostengruppenManager.SetKostengruppenFile(CurrentItem.Bezeichnung, Ae);
            }

            // Reset
            CurrentItems = CurrentItems.ItemCopy();
        }

        protected override void OnNewItem(KostengruppenFile e)
        {
            // The new entry is rebuilt with the prices path and marked as updated.
            CurrentItems[e.Index] = new KostengruppenFile(Dc.ConfigSys.PathPrices, e.Bezeichnung, e.Gliederung);
            CurrentItems[e.Index].GotUpdated = true;
        }

        protected override bool OnUpdateItem(EventArgsTypedUpdate<KostengruppenFile> e)
        {
            if (e.ExistingValue.FilePath != e.NewValue.FilePath)
            {
                // Renames are recorded only when the path changes.
                _renames[e.NewValue.FilePath] = e.ExistingValue.FilePath;
            }

            return true;
        }

        protected override void OnRemoveItem(KostengruppenFile e)
        {
            // The user is asked only if the file exists on disk. The delete is recorded only on
            // Yes and takes effect in CommitData.
            if (File.Exists(e.FilePath) && DialogResult.Yes ==
                AvaMessageBox.Show(Resources.FormKgFile_QDeleteFileFromDrive,
                ProductConfig.Instance.ProgramName,
                MessageBoxButtons.YesNo))
            {
                _deletions.Add(e.FilePath);
            }
        }
    }
}
