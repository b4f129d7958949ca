using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Stubs.Kernel32;

#nullable enable

namespace AutoUpdate;

public static class Util
{
    /* Diese API liest einen bestimmten Wert eines Wertepaares in der Sektion
    des ini-Files ein. */
    [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
    private static extern uint NativeGetPrivateProfileString(
    string lpAppName,  //  points to section name
    string lpKeyName,  //  points to key name
    string lpDefault,  //  points to default string
    StringBuilder lpReturnedString,  //  points to destination buffer
    uint nSize,  //  size of destination buffer
    string lpFileName   //  points to initialization filename
    );

    /* Diese API liest einen Integer-Wert in ein ini-File. */
    [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileInt")]
    private static extern uint NativeGetPrivateProfileInt(
    string lpAppName, // points to section name
    string lpKeyName, // points to key name
    int nDefault,     // default value
    string lpFileName // initialization file
    );

    /* Diese API schreibt einen Wert in ein ini-File. */
    [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
    private static extern uint NativeWritePrivateProfileString(
    string section,
    string key,
    string value,
    string filePath
    );

    // Mono has no kernel32: off Windows the calls go to the INI stand-in (stubs/PrivateProfile).
    private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

    public static uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault,
        StringBuilder lpReturnedString, uint nSize, string lpFileName) =>
        IsWindows
            ? NativeGetPrivateProfileString(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName)
            : PrivateProfile.GetPrivateProfileString(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);

    public static uint GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName) =>
        IsWindows
            ? NativeGetPrivateProfileInt(lpAppName, lpKeyName, nDefault, lpFileName)
            : PrivateProfile.GetPrivateProfileInt(lpAppName, lpKeyName, nDefault, lpFileName);

    public static uint WritePrivateProfileString(string section, string key, string value, string filePath) =>
        IsWindows
            ? NativeWritePrivateProfileString(section, key, value, filePath)
            : PrivateProfile.WritePrivateProfileString(section, key, value, filePath);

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
