/*
 * Combines a read-only ParameterListenDetail with an import button in a selector detail panel. The
 * import reads the chosen file with ParameterVariableLoader and collects problems in an error
 * collector, then shows the report. On success it gives the new list the folder of the existing
 * lists, marks the panel dirty and raises FileImported. Adding the list to the collection is left
 * to that event's handler.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.FileOperations.Internal.Parameter;
using LanbeVio.UiControls;

namespace AVALibrary.ParamUi
{
    /// <summary>
    /// Detail panel for a parameter list: its master data and the import of a parameter list file,
    /// which is stored beside the other lists and reported.
    /// </summary>
    public class SelectorDetailsParameterlists : SelectorDetailsControl<ParameterList>
    {
        private readonly DataControl _dc;
        private readonly ParameterListCol _lists;
        private readonly ParameterListenDetail _detail;
        private readonly Button buttonImport;

        public event EventHandler<EventArgsTyped<ParameterList>> FileImported;

        public SelectorDetailsParameterlists(DataControl dc, ParameterListCol lists)
        {
            _dc = dc;
            _lists = lists;
            _detail = new ParameterListenDetail { Dock = DockStyle.Fill, ReadOnly = true };
            _detail.InitControl(dc, ParameterListenDetail.Mode.ParameterManagement);
            buttonImport = new Button { Text = "Parameterliste importieren ...", AutoSize = true, Dock = DockStyle.Bottom };
            buttonImport.Click += buttonImport_Click;
            Controls.Add(_detail);
            Controls.Add(buttonImport);
            Size = new Size(400, 260);
        }

        public override void SetForm(ParameterList item, bool enableForEditing)
        {
            base.SetForm(item, enableForEditing);
            _detail.SetForm(item);
        }

        protected override void SetControlsEnabled(bool set)
        {
            // The import button stays enabled whatever value is passed.
            buttonImport.Enabled = true;
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            using var dialog = new OpenFileDialog { Filter = "Parameterlisten (*.par)|*.par|Alle Dateien (*.*)|*.*" };
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            var ae = new AvaError("Parameterliste importieren");
            ParameterList list = null;
            try
            {
                // An exception from the loader is recorded as an error in the same collector, so
                // it appears in the report like any other problem.
                list = new ParameterVariableLoader(dialog.FileName, ae).Run();
            }
            catch (Exception ex)
            {
                ae.OnError(dialog.FileName, ErrorType.Error, ex.Message);
            }

            // Stops when the report is not confirmed or when the loader returned no list.
            if (!AvaError.ShowReportConfirmationOrError(_dc, "Parameterliste erfolgreich eingelesen!",
                    "Beim Einlesen der Parameterliste traten Fehler auf!", ae, false) || list == null)
                return;

            // The first existing list that has a folder decides the target folder; if none has
            // one, the imported file's own folder is used.
            list.FolderPath = _lists.FirstOrDefault(l => !string.IsNullOrEmpty(l.FolderPath))?.FolderPath
                              ?? Path.GetDirectoryName(dialog.FileName);
            IsDirty = true;
            FileImported?.Invoke(this, new EventArgsTyped<ParameterList>(list));
        }
    }
}
