/*
 * A small modal dialog around IfcContentBrowser.LoadFileAsync. The path comes from the text box or
 * the file picker. The Load button checks that the file exists, builds IfcFileImportParams with
 * the rule file and the fillings option, and awaits the browser. The caller's AvaError is shared
 * with the browser and carries its load report; only a returned file closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics.Ifc;
using LanbeVio.UiControls;

namespace AVALibrary.Ifc
{
    /// <summary>
    /// Asks for an IFC file and its import options and loads it through the browser
    /// (written from its callers). FileLoaded is raised after a successful load.
    /// </summary>
    public class FormIfcFileDialog : AvaForm
    {
        private readonly LvProjectData _project;
        private readonly IfcContentBrowser _browser;
        /// <summary>
        /// Owned by the caller and never cleared here, so it can still hold entries from earlier
        /// loads.
        /// </summary>
        private readonly AvaError _ae;
        private readonly TextBox _textBoxPath = new TextBox { Width = 360 };
        private readonly CheckBox _checkBoxFillings = new CheckBox { Text = "Füllungen (Fenster, Türen) übernehmen", AutoSize = true };
        /// <summary>
        /// None keeps a click from closing the dialog before the asynchronous load has finished.
        /// </summary>
        private readonly Button _buttonOk = new Button { Text = "Laden", DialogResult = DialogResult.None };
        private readonly Button _buttonCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel };

        public event EventHandler FileLoaded;

        public FormIfcFileDialog(DataControl dc, LvProjectData project, IfcContentBrowser browser, AvaError ae) : base(dc)
        {
            _project = project;
            _browser = browser;
            _ae = ae;
            Text = "IFC-Datei öffnen";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(480, 130);

            var label = new Label { Text = "Datei:", AutoSize = true, Location = new Point(12, 17) };
            _textBoxPath.Location = new Point(60, 14);
            var buttonBrowse = new Button { Text = "...", Location = new Point(428, 12), Width = 40 };
            buttonBrowse.Click += (s, e) => Browse();
            _checkBoxFillings.Location = new Point(60, 46);
            _buttonOk.Location = new Point(300, 90);
            _buttonCancel.Location = new Point(385, 90);
            _buttonOk.Click += async (s, e) =>
            {
                // A missing file or an empty path shows a warning and leaves the dialog open.
                if (!File.Exists(_textBoxPath.Text))
                {
                    MessageBox.Show(this, "Die Datei wurde nicht gefunden.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Disabled during the await, so a second load cannot start at the same time.
                _buttonOk.Enabled = false;
                var p = new IfcFileImportParams(_textBoxPath.Text, Dc.Em.GetAvaRuleFile("", _ae))
                {
                    TransferInFillings = _checkBoxFillings.Checked
                };
                // Only the loaded file is used; the second tuple value is dropped.
                var (file, _) = await _browser.LoadFileAsync(Dc, _project, p, _ae);
                _buttonOk.Enabled = true;
                // A file that could not be read leaves the dialog open, with the reader's report.
                if (file == null)
                {
                    _ae.ShowReportWhenError(Dc, "Fehler beim Laden der IFC-Datei", false);
                    return;
                }
                // Raised before the result is set, so handlers run while the dialog is still open.
                FileLoaded?.Invoke(this, EventArgs.Empty);
                DialogResult = DialogResult.OK;
                Close();
            };
            Controls.AddRange(new Control[] { label, _textBoxPath, buttonBrowse, _checkBoxFillings, _buttonOk, _buttonCancel });
            AcceptButton = _buttonOk;
            CancelButton = _buttonCancel;
            // The path box starts empty, so the file picker opens as soon as the dialog is shown.
            Shown += (s, e) => { if (string.IsNullOrEmpty(_textBoxPath.Text)) Browse(); };
        }

        private void Browse()
        {
            using var ofd = new OpenFileDialog { Filter = "IFC-Dateien (*.ifc)|*.ifc|Alle Dateien (*.*)|*.*", Title = Text };
            // Cancelling the picker leaves the path as it was.
            if (ofd.ShowDialog(this) == DialogResult.OK) _textBoxPath.Text = ofd.FileName;
        }
    }
}
