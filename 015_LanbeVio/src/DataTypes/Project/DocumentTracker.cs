using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Project;

/// <summary>
/// Remembers the documents (.docx) in a project's work folder (name, size, time of change) when
/// the project is opened or saved, so that a changed document makes the project count as changed;
/// the project's data files an autosave writes beside them don't count.
/// </summary>
public class DocumentTracker
{
    private string _folder;
    private Dictionary<string, (long Length, DateTime Changed)> _snapshot = new(StringComparer.OrdinalIgnoreCase);

    public void Init(string folder, AvaError ae)
    {
        _folder = folder;
        _snapshot = TakeSnapshot(ae);
    }

    /// <summary>True while the documents are as they were at <see cref="Init"/>.</summary>
    public bool DocInfoEqual(AvaError ae)
    {
        if (_folder == null) return true;
        var now = TakeSnapshot(ae);
        return now.Count == _snapshot.Count && now.All(kv => _snapshot.TryGetValue(kv.Key, out var old) && old == kv.Value);
    }

    private Dictionary<string, (long, DateTime)> TakeSnapshot(AvaError ae)
    {
        var result = new Dictionary<string, (long, DateTime)>(StringComparer.OrdinalIgnoreCase);
        try
        {
            if (string.IsNullOrEmpty(_folder) || !Directory.Exists(_folder)) return result;
            foreach (var file in Directory.GetFiles(_folder, "*.docx", SearchOption.AllDirectories))
            {
                var fi = new FileInfo(file);
                result[file] = (fi.Length, fi.LastWriteTimeUtc);
            }
        }
        catch (Exception e)
        {
            ae?.OnError(e, "", true);
        }
        return result;
    }
}
