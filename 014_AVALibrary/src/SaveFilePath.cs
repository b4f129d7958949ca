using LanbeVio.FileOperations;
using System.Windows.Forms;

namespace AVALibrary
{
    public class SaveFilePath : ISaveOperation
    {
        public string FileName { get; set; }

        public string DirectoryPath { get; set; }

        public string RootDirectory { get; private set; }

        public SaveFilePath()
        {
        }

        /// <summary>
        /// Saves to the given file; the root directory is the folder whose file index lists it.
        /// </summary>
        public SaveFilePath(string rootDirectory, string filePath)
        {
            RootDirectory = rootDirectory;
            FileName = Path.GetFileName(filePath);
            DirectoryPath = Path.GetDirectoryName(filePath);
        }

        /// <summary>
        /// The path is set beforehand, so there is nothing to ask and the result is always OK.
        /// </summary>
        public DialogResult ShowDialog()
        {
            return DialogResult.OK;
        }
    }
}
