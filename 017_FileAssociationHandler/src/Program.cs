/*
 * Registers Windows file-type associations from command-line input. Main rebuilds the arguments
 * into one string and splits it on commas: the first part is the executable path and each later
 * part is an extension. For each extension, a FileAssociation writes an HKEY_CLASSES_ROOT entry
 * with a description, an icon, and open and edit commands. It then removes the per-user UserChoice
 * override and notifies the shell. A failure on one extension is printed and the loop moves on,
 * and the program waits for a key at the end.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace FileAssociationHandler
{
    class Program
    {
        
        static void Main(string[] args)
        {
            // Joining on spaces restores a path the shell split, e.g. ["C:\My",
            // "App.exe,.atx,.sgx"] gives exe "C:\My App.exe" and extensions ".atx" and ".sgx".
            // Parts are not trimmed, so spaces around commas stay in the extension.
            string[] inputArgs = String.Join(" ", args).Split(',');
            // With no arguments, the split yields one empty string, so exePath is empty and the
            // loop never runs.
            string exePath = inputArgs[0];
            for (int i = 1; i < inputArgs.Length; i++)
            {
                // Each extension has its own try, so an exception, such as a registry access
                // failure, skips only that extension.
                try
                {
                    string extension = inputArgs[i];
                    // Parameters: Extension, Key name, Path open with(exe), File description
                    FileAssociation fa = new(extension, extension+"_auto_file", exePath, ExtensionToFileDescription(extension));
                    fa.SetAssociation();
                    Console.WriteLine("'{0}' wurde mit Sydanix AVA assoziert!", extension);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
                
            }
            Console.WriteLine("Operation abgeschlossen! Zum Beenden Taste drücken!");
            Console.ReadKey();

        }

        /// <summary>
        /// Matching ignores case because the input is lowered first. Unknown extensions get the
        /// lowered extension plus " file", e.g. ".XYZ" gives ".xyz file".
        /// </summary>
        private static string ExtensionToFileDescription(string ext)
        {
            ext = ext.ToLower();
            if (ext == ".atx")
            {
                return "Sydanix AVA Projektdatei";
            }else if (ext == ".sgx")
            {
                return "Sydanix SiGe Projektdatei";
            }else if (ext == ".onlv")
            {
                return "ÖNorm A2063 Datenträger";
            }

            return ext + " file";
        }

        /// <summary>
        /// Gives the icon index inside the executable that is used in the DefaultIcon value. Only
        /// .sgx maps to 1, and every other extension maps to 0.
        /// </summary>
        private static int ExtensionToIconId(string ext)
        {
            ext = ext.ToLower();
            if (ext == ".atx")
            {
                return 0;
            }
            else if (ext == ".sgx")
            {
                return 1;
            }
            else if (ext == ".onlv")                // Icon exists in exe
            {
                return 0;
            }

            return 0;
        }
        
        
        
        class FileAssociation
        {
            private readonly string _extension;
            private readonly string _keyName;
            private readonly string _openWith;
            private readonly string _fileDescription;

            [DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
            static extern void SHChangeNotify(uint wEventId, uint uFlags, nint dwItem1, nint dwItem2);

            public FileAssociation(string extension, string keyName, string openwith, string fileDescription)
            {
                _extension = extension;
                _keyName = keyName;
                _openWith = openwith;
                _fileDescription = fileDescription;
            }

            private void DeleteUserChoiceDefaultApp()
            {
                // Opens HKCU ...\FileExts\<ext> writable. If the key is absent, there is no
                // override to remove.
                var userChoice = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FileExts\\" + _extension, true);
                if (userChoice is null) return;
                // UserChoice holds a user-picked default app that takes precedence over HKCR.
                // Passing false avoids an exception when it is missing.
                userChoice.DeleteSubKey("UserChoice", false);
                userChoice.Close();
            }

            private void CreateFileExtensionKey()
            {
                // The default value names the ProgID, e.g. ".atx" points to ".atx_auto_file".
                var fileExtKey = Registry.ClassesRoot.CreateSubKey(_extension);
                if (fileExtKey is null) return;
                fileExtKey.SetValue("", _keyName);
                fileExtKey.Close();
            }

            private RegistryKey? SetFileDescriptionToKey()
            {
                try
                {
                    // The ProgID key is returned still open, so SetAssociatedProgram can add Shell
                    // under it. On an exception, it prints and returns null.
                    var openMethod = Registry.ClassesRoot.CreateSubKey(_keyName);
                    // Setting file description in Registry
                    if (openMethod != null)
                    {
                        // DefaultIcon below gets the quoted exe plus an index, e.g.
                        // "\"C:\App.exe\",1" for .sgx.
                        openMethod.SetValue("", _fileDescription);
                        // Specifying Default Icon for _extension
                        openMethod.CreateSubKey("DefaultIcon")?.SetValue("", "\"" + _openWith + "\"," +
                            ExtensionToIconId(_extension));
                    }

                    return openMethod;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }

                return null;
            }
            
            private void SetAssociatedProgram(RegistryKey? openMethod)
            {
                // A null openMethod throws here, and Main's catch reports it.
                var shell = openMethod!.CreateSubKey("Shell");
                if (shell is null) return;
                // The shell replaces %1 with the file's path, and both are quoted so paths with
                // spaces survive.
                shell.CreateSubKey("edit")?.CreateSubKey("command")?.SetValue("", "\"" + _openWith + "\" \"%1\""); //editing file
                shell.CreateSubKey("open")?.CreateSubKey("command")?.SetValue("", "\"" + _openWith + "\" \"%1\""); //opening file
                openMethod.Close();
                shell.Close();
            }

            public void SetAssociation()
            {
                // The extension key, ProgID, commands and UserChoice removal run first, so the
                // final notification sees the finished state.
                CreateFileExtensionKey();
                var openMethod = SetFileDescriptionToKey();
                SetAssociatedProgram(openMethod);
                DeleteUserChoiceDefaultApp();
                // 0x8000000 is SHCNE_ASSOCCHANGED, which tells Explorer to reload associations and
                // icons.
                SHChangeNotify(0x8000000, 0x0000, IntPtr.Zero, IntPtr.Zero);
            }
        }
    }
}
