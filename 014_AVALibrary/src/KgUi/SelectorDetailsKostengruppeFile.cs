/*
 * Detail panel with a single import button for cost group files. The owner sets CanImport, which
 * alone decides whether the button is enabled. A click picks a file and hands it to
 * KostengruppenManager.ImportFile together with the collection. When the report confirms success
 * and the file's name is then in the collection, the panel is marked dirty and FileImported is
 * raised with that entry.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.Logics;
using LanbeVio.UiControls;

namespace AVALibrary.KgUi
{
    /// <summary>
    /// Detail panel for a cost group file: imports a cost group file from outside into the price
    /// folder (replacing one of the same name after a question) and reports it.
    /// </summary>
    public class SelectorDetailsKostengruppeFile : SelectorDetailsControl<KostengruppenFile>
    {
        private readonly DataControl _dc;
        private readonly KostengruppenFileCollection _files;
        private bool _canImport;
        private Button buttonImport;

        public event EventHandler<EventArgsTyped<KostengruppenFile>> FileImported;

        public SelectorDetailsKostengruppeFile(DataControl dc, KostengruppenFileCollection files)
        {
            _dc = dc;
            _files = files;
            // Disabled until the owner sets CanImport.
            buttonImport = new Button { Text = "Kostengruppendatei importieren ...", AutoSize = true, Dock = DockStyle.Top, Enabled = false };
            buttonImport.Click += buttonImport_Click;
            Controls.Add(buttonImport);
            Size = new Size(260, 40);
        }

        /// <summary>Set by the owning form from the access check of the price folder.</summary>
        public bool CanImport
        {
            get => _canImport;
            set
            {
                _canImport = value;
                buttonImport.Enabled = value;
            }
        }

        protected override void SetControlsEnabled(bool set)
        {
            // The requested state is ignored; the button follows CanImport alone.
            buttonImport.Enabled = CanImport;
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            // Guards against a click while importing is not allowed.
            if (!CanImport)
                return;
            using var dialog = new OpenFileDialog
            {
                Filter = $"Kostengruppendateien (*{KostengruppenFile.FileExtension})|*{KostengruppenFile.FileExtension}|Alle Dateien (*.*)|*.*",
                InitialDirectory = _dc.ConfigSys.PathPrices
            };
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            var ae = new AvaError("Kostengruppendatei importieren");
            KostengruppenManager.ImportFile(dialog.FileName, _files, ae);
            // The collection key is the file name without its folder and extension.
            var name = Path.GetFileNameWithoutExtension(dialog.FileName);
            // Stops when the report call returns false or the imported name is not in the
            // collection, so FileImported only fires for an entry that exists.
            if (!AvaError.ShowReportConfirmationOrError(_dc, "Kostengruppendatei erfolgreich eingelesen!",
                    "Beim Einlesen der Kostengruppendatei traten Fehler auf!", ae, false) || !_files.Contains(name))
                return;

            IsDirty = true;
            FileImported?.Invoke(this, new EventArgsTyped<KostengruppenFile>(_files[name]));
        }
    }
}
