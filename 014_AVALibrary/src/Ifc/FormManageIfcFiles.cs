/*
 * Dialog that lists the keys of the element manager's loaded IFC files and lets the user load
 * another file or unload the selected ones through the shared content browser. Both buttons
 * collect problems in one AvaError, show its report only after the whole operation, and then
 * rebuild the list from the loaded collection, so the list shows what actually changed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Project;
using LanbeVio.UiControls;

namespace AVALibrary.Ifc
{
    /// <summary>
    /// Lists the loaded IFC files; selected files can be unloaded or another file loaded
    /// (written from its callers).
    /// </summary>
    public class FormManageIfcFiles : AvaForm
    {
        private readonly LvProjectData _project;
        private readonly IfcContentBrowser _browser;
        /// <summary>
        /// MultiExtended lets several files be selected with Shift and Ctrl, and the remove handler
        /// unloads every one of them.
        /// </summary>
        private readonly ListBox _listBox = new ListBox { SelectionMode = SelectionMode.MultiExtended };

        public FormManageIfcFiles(DataControl dc, LvProjectData project, IfcContentBrowser browser) : base(dc)
        {
            _project = project;
            _browser = browser;
            Text = "IFC-Dateien verwalten";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 300);
            _listBox.SetBounds(12, 12, 330, 276);
            _listBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            var buttonAdd = new Button { Text = "Hinzufügen ...", Location = new Point(352, 12), Width = 96, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            var buttonRemove = new Button { Text = "Entfernen", Location = new Point(352, 42), Width = 96, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            var buttonClose = new Button { Text = "Schließen", Location = new Point(352, 264), Width = 96, DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            buttonAdd.Click += (s, e) =>
            {
                var ae = new AvaError("IFC-Datei öffnen");
                // The load dialog does the loading through the browser; this form only reports the
                // collected errors and refreshes the list afterwards.
                using (var dia = new FormIfcFileDialog(Dc, _project, _browser, ae)) dia.ShowDialog(this);
                ae.ShowReportWhenError(Dc, "Fehler beim Laden der IFC-Datei", false);
                FillList();
            };
            buttonRemove.Click += (s, e) =>
            {
                var ae = new AvaError("IFC-Datei entfernen");
                // The selection is copied into a list before any file is unloaded, so the loop
                // does not walk the live selection.
                foreach (var name in _listBox.SelectedItems.Cast<string>().ToList())
                {
                    // A loaded key yields the stored file path; an unknown name is passed on as it
                    // is, and UnLoadFile reduces either one to its file name.
                    var file = Dc.Em.IfcFilesLoaded.Contains(name) ? Dc.Em.IfcFilesLoaded[name] : null;
                    _browser.UnLoadFile(file?.FileInfo.FilePath ?? name, ae);
                }
                ae.ShowReportWhenError(Dc, "Fehler beim Entfernen der IFC-Datei", false);
                FillList();
            };
            Controls.AddRange(new Control[] { _listBox, buttonAdd, buttonRemove, buttonClose });
            // Enter closes the dialog with OK.
            AcceptButton = buttonClose;
            FillList();
        }

        private void FillList()
        {
            _listBox.Items.Clear();
            foreach (var key in Dc.Em.IfcFilesLoaded.GetKeys()) _listBox.Items.Add(key);
        }
    }
}
