/*
 * Adapts a SaveFileDialog to ISaveOperation, passing the file name, the folder and ShowDialog
 * through to the wrapped dialog.
 */
using System.IO;
using LanbeVio.FileOperations;
using System.Windows.Forms;

namespace AVALibrary
{
    public class SaveFileDialogAdapter : ISaveOperation
    {
        readonly SaveFileDialog _sfd;

        public SaveFileDialogAdapter(SaveFileDialog sfd)
        {
            _sfd = sfd;
        }
        public string FileName
        {
            get { return Path.GetFileName(_sfd.FileName); }
            set { _sfd.FileName = value; }
        }

        public string DirectoryPath
        {
            get { return Path.GetDirectoryName(_sfd.FileName); }
            // Setting the folder only sets the dialog's start folder. Reading it returns the
            // folder of the file that was chosen.
            set { _sfd.InitialDirectory = value; }
        }

        public string RootDirectory
        {
            get
            {
                return "";
            }
        }

        public DialogResult ShowDialog()
        {
            return _sfd.ShowDialog();
        }
    }
}
