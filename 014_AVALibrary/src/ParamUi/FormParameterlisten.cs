/*
 * A list-manager dialog for a ParameterVariableManager's parameter lists, keyed by Kennung with
 * Bezeichnung as the data column. A details control in the property column can import a file, and
 * the imported list replaces its entry. On commit, lists that have disappeared are offered for
 * deletion from disk. Each list that is new or changed is saved to its file on a worker task while
 * the UI keeps processing messages. Finally a copy of the current collection replaces the
 * manager's lists. New lists take their folder from the system configuration's Path3dMassen.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.FileOperations;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.ParamUi
{
    [DesignerCategory("")]
    public class FormParameterlisten : FormAvaItemListManager<ParameterList>
    {
        #region Field

        private readonly ParameterVariableManager _pvm;
        private readonly FormGenericListManagerData<ParameterList> _data;

        #endregion

        #region Construktor

        [SuppressMessage("ReSharper", "ObjectCreationAsStatement")]
        public FormParameterlisten(DataControl dc, ParameterVariableManager pvm, ParameterList? selectedItem) : base(dc, "")
        {
            _pvm = pvm;

            _data = new FormGenericListManagerData<ParameterList>(pvm.ParameterLists, "Parameterlisten", "Kennung", "Bezeichnung")
            {
                WindowSize = dc.ConfigMch.WsFormParameterlisten,
                SelectMode = true,
                InitialSelectedItem = selectedItem?.Index ?? "",
                IdColInputLength = 20, IdColWidth = 90,
                IdColForceUpperCase = false,
                ValidateDataCol = Validator.CheckParameterListenBezeichnung,
                ValidateIdCol = Validator.CheckParameterListenKennung,
                ShowPropertyInButtonCol = true
            };
            InitData(_data);

            // Built after InitData and handed the working collection CurrentItems. Its
            // FileImported event is wired to refresh the grid.
            var parameterListDetailsControl = new SelectorDetailsParameterlists(dc, (ParameterListCol)CurrentItems);
            _data.PropertyControl = parameterListDetailsControl;

            parameterListDetailsControl.FileImported += this.FormDetailsOnFileImported;
        }

        #endregion

        #region Event-Processing

        private void FormDetailsOnFileImported(object? sender, EventArgsTyped<ParameterList> e)
        {
            // The imported list is stored at the position named by its own Index. SetDataGrid then
            // redraws the grid so the replacement shows.
            CurrentItems[e.Value.Index] = e.Value;
            SetDataGrid();
        }

        protected override void SaveWindowSizeOnClose(string windowSize)
        {
            Dc.ConfigMch.WsFormParameterlisten = windowSize;
        }

        protected override void CommitData()
        {
            // delete removed files
            foreach (ParameterList pl in _data.OriginalItems)
            {
                // Removal is detected by Kennung: an original list whose Kennung is no longer in
                // CurrentItems is treated as removed.
                if (!CurrentItems.Contains(pl.Kennung))
                    RemovePlFile(pl);
            }

            // save all changed pfl-file
            foreach (ParameterList pl in CurrentItems)
            {
                // Lists with an empty Kennung are never saved. Others are saved when no original
                // matches them, or when the original with the same Kennung is not IsEqual to them.
                if (!string.IsNullOrEmpty(pl.Kennung)
                    && (!_data.OriginalItems.Contains(pl)
                        || !(_data.OriginalItems[pl.Kennung].IsEqual(pl))))
                {
                    var listenToSave = pl; // required for Task.Run
                    var task = Task.Run(() =>
                    {
                         _pvm.SavePlFile(listenToSave);
                    });
                    // Polling with DoEvents keeps the open dialog painting while the file is
                    // written. Saves still run one after another.
                    while (!task.IsCompleted) // Waiting with Dialog open
                    {
                        Application.DoEvents();
                    }
                    // GetResult rethrows any exception from SavePlFile on the UI thread. That
                    // stops the remaining saves and the final assignment.
                    task.GetAwaiter().GetResult();
                }
            }
            
            // Runs only after every deletion and save has finished; the manager receives a copy
            // made with ItemCopy.
            _pvm.ParameterLists = (ParameterListCol)CurrentItems.ItemCopy();
        }        

        protected override void OnNewItem(ParameterList ci)
        {
            // Set before the base handler runs, so the new list already has its folder.
            ci.FolderPath = Dc.ConfigSys.Path3dMassen;
            base.OnNewItem(ci);
        }

        private void RemovePlFile(ParameterList pl)
        {
            string path = pl.FilePath;
            try
            {
                // The user is asked only when the file exists. Answering No leaves the file on
                // disk.
                if (File.Exists(path))
                {
                    if (AvaMessageBox.Show(string.Format(Resources.FormParameterlisten_QRemoveParameterlisteFromDisk, pl.Kennung),
                            ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        AvaError error = new AvaError("Datei löschen");
                        FileHandler.DeleteFile(path, error);
                        // Deletion failures are gathered in the AvaError and shown as a report
                        // instead of being thrown.
                        AvaError.ShowReportWhenError(Dc, "Löschen der Datei fehlgeschlagen!", error, true);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // Any other exception is written to the console and rethrown, which aborts
                // CommitData.
                throw;
            }
        }
        #endregion

    }
}
