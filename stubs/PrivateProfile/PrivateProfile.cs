// Stand-in for kernel32's private-profile calls (GetPrivateProfileString, GetPrivateProfileInt,
// WritePrivateProfileString), which Mono lacks: reads and writes the same INI file in managed code.
// Only the forms the parts call: one key of one section. Linked into the parts that call them.
using System.Text;

namespace Stubs.Kernel32
{
    public static class PrivateProfile
    {
        /// <summary>
        /// Copies the value (or the default) into the buffer, cut to size - 1 characters, and
        /// returns the number of characters copied.
        /// </summary>
        public static uint GetPrivateProfileString(string section, string key, string defaultValue,
            StringBuilder returnedString, uint size, string fileName)
        {
            var value = Read(section, key, fileName) ?? (defaultValue ?? "").TrimEnd();
            if (size == 0)
                value = "";
            else if (value.Length > size - 1)
                value = value.Substring(0, (int)size - 1);
            returnedString.Clear();
            returnedString.Append(value);
            return (uint)value.Length;
        }

        /// <summary>
        /// The leading signed number of the value, 0 when it has none, the default when the key is
        /// missing.
        /// </summary>
        public static uint GetPrivateProfileInt(string section, string key, int defaultValue, string fileName)
        {
            var value = Read(section, key, fileName);
            if (value == null)
                return unchecked((uint)defaultValue);

            var end = 0;
            if (end < value.Length && (value[end] == '-' || value[end] == '+'))
                end++;
            while (end < value.Length && char.IsDigit(value[end]))
                end++;
            return int.TryParse(value.Substring(0, end), out var number) ? unchecked((uint)number) : 0;
        }

        /// <summary>
        /// Sets the key, adding the section and the file when missing; a null value removes the key,
        /// a null key the whole section. Returns 0 when the file can't be written.
        /// </summary>
        public static uint WritePrivateProfileString(string section, string key, string value, string fileName)
        {
            try
            {
                var lines = File.Exists(fileName)
                    ? File.ReadAllLines(fileName, Encoding.Default).ToList()
                    : new List<string>();
                var start = FindSection(lines, section);
                if (start < 0)
                {
                    if (key == null || value == null)
                        return 1;
                    lines.Add("[" + section + "]");
                    lines.Add(key + "=" + value);
                }
                else
                {
                    var end = start + 1;
                    while (end < lines.Count && !IsSectionLine(lines[end], out _))
                        end++;
                    if (key == null)
                    {
                        lines.RemoveRange(start, end - start);
                    }
                    else
                    {
                        var index = FindKey(lines, start + 1, end, key);
                        if (index >= 0 && value == null)
                            lines.RemoveAt(index);
                        else if (index >= 0)
                            lines[index] = key + "=" + value;
                        else if (value != null)
                        {
                            // after the section's last non-empty line
                            var insert = end;
                            while (insert > start + 1 && lines[insert - 1].Trim().Length == 0)
                                insert--;
                            lines.Insert(insert, key + "=" + value);
                        }
                    }
                }

                File.WriteAllLines(fileName, lines, Encoding.Default);
                return 1;
            }
            catch (IOException)
            {
                return 0;
            }
            catch (UnauthorizedAccessException)
            {
                return 0;
            }
        }

        /// <summary>The trimmed value, without enclosing quotes; null when the file, section or key is missing.</summary>
        private static string Read(string section, string key, string fileName)
        {
            if (section == null || key == null || string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return null;

            var lines = File.ReadAllLines(fileName, Encoding.Default).ToList();
            var start = FindSection(lines, section);
            if (start < 0)
                return null;
            var end = start + 1;
            while (end < lines.Count && !IsSectionLine(lines[end], out _))
                end++;
            var index = FindKey(lines, start + 1, end, key);
            if (index < 0)
                return null;

            var line = lines[index];
            var value = line.Substring(line.IndexOf('=') + 1).Trim();
            if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
                value = value.Substring(1, value.Length - 2);
            return value;
        }

        private static int FindSection(List<string> lines, string section)
        {
            for (var i = 0; i < lines.Count; i++)
                if (IsSectionLine(lines[i], out var name) &&
                    string.Equals(name, section.Trim(), StringComparison.OrdinalIgnoreCase))
                    return i;
            return -1;
        }

        private static int FindKey(List<string> lines, int start, int end, string key)
        {
            for (var i = start; i < end; i++)
            {
                var separator = lines[i].IndexOf('=');
                if (separator > 0 && string.Equals(lines[i].Substring(0, separator).Trim(), key.Trim(),
                        StringComparison.OrdinalIgnoreCase))
                    return i;
            }

            return -1;
        }

        private static bool IsSectionLine(string line, out string name)
        {
            var trimmed = line.Trim();
            var close = trimmed.IndexOf(']');
            if (trimmed.StartsWith("[") && close > 0)
            {
                name = trimmed.Substring(1, close - 1).Trim();
                return true;
            }

            name = null;
            return false;
        }
    }
}
