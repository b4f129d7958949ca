using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

#nullable enable

namespace AutoUpdate;

public static class Util
{
    /* Diese API liest einen bestimmten Wert eines Wertepaares in der Sektion
    des ini-Files ein. */
    [DllImport("kernel32.dll")]
    public static extern uint GetPrivateProfileString(
    string lpAppName,  //  points to section name
    string lpKeyName,  //  points to key name
    string lpDefault,  //  points to default string
    StringBuilder lpReturnedString,  //  points to destination buffer
    uint nSize,  //  size of destination buffer
    string lpFileName   //  points to initialization filename
    );

    /* Diese API liest einen Integer-Wert in ein ini-File. */
    [DllImport("kernel32.dll")]
    public static extern uint GetPrivateProfileInt(
    string lpAppName, // points to section name
    string lpKeyName, // points to key name
    int nDefault,     // default value
    string lpFileName // initialization file
    );

    /* Diese API schreibt einen Wert in ein ini-File. */
    [DllImport("kernel32")]
    public static extern uint WritePrivateProfileString(
    string section,
    string key,
    string value,
    string filePath
    );

    public static string GetModuleFileName()
    {
        var module = Process.GetCurrentProcess().MainModule;

        // Returns an empty string when the main module cannot be read, so callers must handle it.
        return module != null
          ? module.FileName
          : "";
    }

    public static void DeleteFile(string filename)
    {
        // All exceptions are swallowed, so the caller cannot tell whether the file is gone.
        try
        {
            File.Delete(filename);
        }
        catch
        {
            // ignore
        }

    }

    /// <summary>
    /// Uses the file version parts, not the product version; parts 2, 1, 0, 15 give 2.1.0.15.
    /// </summary>
    public static Version FromFileVersionInfo(FileVersionInfo finfo) =>
        new Version(finfo.FileMajorPart, finfo.FileMinorPart, finfo.FileBuildPart, finfo.FilePrivatePart);
}
