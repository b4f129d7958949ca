namespace AVALibrary.RichTextEdit
{
    /// <summary>
    /// Folder selection that opens at a given folder and hands back the chosen one.
    /// </summary>
    public class FolderBrowserDialogEx : IDisposable
    {
        private readonly FolderBrowserDialog _dialog = new() { ShowNewFolderButton = true };

        /// <summary>The folder the dialog opens at.</summary>
        public string InitialDirectory { get; set; }

        /// <summary>The chosen folder.</summary>
        public string SelectedPath => _dialog.SelectedPath;

        /// <summary>The chosen folder (the same as SelectedPath).</summary>
        public string DirectoryName => _dialog.SelectedPath;

        public DialogResult ShowDialog() => ShowDialog(null);

        public DialogResult ShowDialog(IWin32Window owner)
        {
            if (!string.IsNullOrEmpty(InitialDirectory) && Directory.Exists(InitialDirectory))
                _dialog.SelectedPath = InitialDirectory;
            return owner == null ? _dialog.ShowDialog() : _dialog.ShowDialog(owner);
        }

        public void Dispose() => _dialog.Dispose();
    }
}
