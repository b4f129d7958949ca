using System.Text;

namespace LanbeVio;

/// <summary>
/// An INI file (sections of key=value lines), read and written in the Windows code page as the
/// older program versions wrote them. Section and key names are compared without case.
/// Each write saves the file at once.
/// </summary>
public class IniFile
{
    private static readonly Encoding FileEncoding = Encoding.GetEncoding(1252);
    private readonly string _path;

    public IniFile(string path)
    {
        _path = path;
    }

    public string Read(string key, string section)
    {
        var lines = ReadLines();
        var (start, end) = FindSection(lines, section);
        if (start < 0) return "";
        for (var i = start + 1; i < end; i++)
            if (TryKey(lines[i], out var k, out var v) && k.Equals(key, StringComparison.OrdinalIgnoreCase))
                return v;
        return "";
    }

    /// <summary>True when the key holds a value; an empty value counts as not set, as the callers read it.</summary>
    public bool KeyExists(string key, string section) => Read(key, section).Length > 0;

    public void Write(string key, string value, string section)
    {
        var lines = ReadLines();
        var (start, end) = FindSection(lines, section);
        var line = key + "=" + (value ?? "");
        if (start < 0)
        {
            if (lines.Count > 0 && lines[lines.Count - 1].Trim().Length > 0) lines.Add("");
            lines.Add("[" + section + "]");
            lines.Add(line);
        }
        else
        {
            var found = false;
            for (var i = start + 1; i < end; i++)
            {
                if (TryKey(lines[i], out var k, out _) && k.Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    lines[i] = line;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                // after the last key of the section, before trailing empty lines
                var insert = end;
                while (insert > start + 1 && lines[insert - 1].Trim().Length == 0) insert--;
                lines.Insert(insert, line);
            }
        }
        var dir = Path.GetDirectoryName(Path.GetFullPath(_path));
        if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
        File.WriteAllLines(_path, lines, FileEncoding);
    }

    private List<string> ReadLines()
    {
        return File.Exists(_path) ? File.ReadAllLines(_path, FileEncoding).ToList() : new List<string>();
    }

    private static (int start, int end) FindSection(List<string> lines, string section)
    {
        var start = -1;
        for (var i = 0; i < lines.Count; i++)
        {
            var t = lines[i].Trim();
            if (!t.StartsWith("[") || !t.EndsWith("]")) continue;
            if (start >= 0) return (start, i);
            if (t.Substring(1, t.Length - 2).Trim().Equals(section, StringComparison.OrdinalIgnoreCase)) start = i;
        }
        return (start, lines.Count);
    }

    private static bool TryKey(string line, out string key, out string value)
    {
        key = value = null;
        var t = line.TrimStart();
        if (t.StartsWith(";") || t.StartsWith("#")) return false;
        var eq = t.IndexOf('=');
        if (eq <= 0) return false;
        key = t.Substring(0, eq).Trim();
        value = t.Substring(eq + 1).Trim();
        return true;
    }
}
