/*
 * Wraps an OpenFileDialog as a load operation. The file name and folder come from the dialog.
 * Choosing a .sg or .sgz file also makes the user pick a Leistungsbuch in FormLbSelector, and that
 * pick is exposed as DefaultLbForOldFormat. InitialLb should be set before ShowDialog, because the
 * selector receives it.
 */
using System;
using System.IO;
using LanbeVio;
using LanbeVio.FileOperations;
using LanbeVio.UiControls;
using AVALibrary.LbUi;
using LanbeVio.DataTypes.Lb;
using System.Windows.Forms;
using LanbeVio.DataTypes.Project;

namespace AVALibrary
{
    public class LoadFileDialogAdapter : ILoadOperationSiGe, ILoadOperation
    {

        private readonly DataControl _dc;
        private readonly OpenFileDialog _ofd;

        public Leistungsbuch InitialLb { private get; set; }

        public LoadFileDialogAdapter(DataControl dc, OpenFileDialog ofd, AvaStatusLabel statusLabel, ToolStripProgressBar progressBar)
        {
            StatusLabel = statusLabel;
            ProgressBar = progressBar;
            _dc = dc;
            _ofd = ofd;
        }
        public string FileName
        {
            // The getter returns the name without its folder, while the setter writes the dialog's
            // full FileName.
            get { return Path.GetFileName(_ofd.FileName); }
            set { _ofd.FileName = value; }
        }

        public string DirectoryPath
        {
            get { return Path.GetDirectoryName(_ofd.FileName); }
            // The setter only sets the start folder. The getter reads the folder of the chosen
            // file, so a value that is set is not read back.
            set { _ofd.InitialDirectory = value; }
        }

        public Leistungsbuch DefaultLbForOldFormat
        {
            get;
            private set;
        }

        public DialogResult ShowDialog()
        {
            var dalog = _ofd.ShowDialog();

            if (dalog == DialogResult.OK)
            {
                var ext = Path.GetExtension(_ofd.FileName);
                // The extension test ignores case, so ".SGZ" also counts as the older format.
                if (ext.Equals(".sg", StringComparison.OrdinalIgnoreCase) || ext.Equals(".sgz", StringComparison.OrdinalIgnoreCase))
                {
                    var fs = new FormLbSelector(_dc, _dc.Project, InitialLb);
                    fs.ShowDialog();
                    DefaultLbForOldFormat = fs.SelectedLb;
                    // Closing the selector without a choice turns the dialog's OK into Cancel.
                    if (DefaultLbForOldFormat == null)
                        return DialogResult.Cancel;
                }
            }
            return dalog;
        }

        public AvaStatusLabel StatusLabel { get; }

        public ToolStripProgressBar ProgressBar { get; }

    }
}
