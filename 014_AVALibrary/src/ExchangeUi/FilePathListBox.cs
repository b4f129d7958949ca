using System.ComponentModel;

namespace AVALibrary
{
    /// <summary>
    /// A file as an entry of a list box: keeps the full path and shows the file name (or the full
    /// path). An entry equals another entry of the same path, and a text equal to its file name, so
    /// a list box finds a typed name among its entries.
    /// </summary>
    public class FilePathListBox
    {
        private readonly bool _showNameOnly;

        public FilePathListBox(string path, bool showNameOnly = true)
        {
            Path = path;
            _showNameOnly = showNameOnly;
        }

        public string Path { get; }

        public string Name => System.IO.Path.GetFileName(Path);

        public static BindingList<FilePathListBox> InitFromArray(string[] paths, bool showNameOnly)
        {
            return new BindingList<FilePathListBox>((paths ?? Array.Empty<string>())
                .Select(path => new FilePathListBox(path, showNameOnly)).ToList());
        }

        public override string ToString() => _showNameOnly ? Name : Path;

        public override bool Equals(object obj) => obj switch
        {
            FilePathListBox other => string.Equals(Path, other.Path, StringComparison.OrdinalIgnoreCase),
            string name => string.Equals(Name, name, StringComparison.OrdinalIgnoreCase),
            _ => false
        };

        public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(Path ?? "");
    }
}
