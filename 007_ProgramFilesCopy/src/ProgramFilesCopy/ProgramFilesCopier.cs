/*
 * Updates program files from a command file in the roaming application data folder. The first line
 * of that file names the source folder and the second names the target folder. Run reads and
 * deletes the command file, deletes old .bak files in the source tree, then copies every new or
 * changed source file to the same relative place in the target. An existing .dll, .exe or
 * .manifest file in the target is renamed to .bak before it is overwritten. ReadInstructions must
 * succeed first, because it sets the folder fields the later steps read. Errors are passed to the
 * log callback instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace ProgramFilesCopy.ProgramFilesCopy
{
    public class ProgramFilesCopier
    {
        /// <summary>
        /// ProcessFile lowercases the target file's extension before checking it against this list,
        /// so "App.EXE" matches.
        /// </summary>
        private static readonly List<string> ExtensionsToRename = [".dll", ".exe", ".manifest"];
        private const string PfcFile = "info.pfc";
        
        /// <summary>
        /// These fields are only valid after ReadInstructions has returned true in the same Run.
        /// </summary>
        private string _pfcFilePath;
        private string _sourceDir;
        private string _targetDir;

        public void Run(bool siGe, Action<string> log)
        {
            System.Threading.Thread.Sleep(800);
            
            try
            {
                // Pfad der Kommando-Datei
                _pfcFilePath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "Sydanix-Software",
                    PfcFile);

                // Verzeichnisse aus Befehlsdatei lesen
                if (!ReadInstructions(log))
                    return;

                // Alte BAK-Dateien im Quellverzeichnis löschen
                CleanBakFiles(log);

                // Quell-Dateien kopieren
                CopyNewFiles(_sourceDir, _targetDir, FileFilter, false, fn => ProcessFile(fn, log), log);
                
                // This is also reached when single files failed, because those errors are caught
                // and logged inside CopyNewFiles and ProcessFile.
                log("Update der Programmdateien erfolgreich!");
                log("Bitte starten Sie nun " + (siGe ? "Sydanix - Baukoordination" : "Sydanix - AVA") + " neu!");
                log("");
                log("Schließen Sie das Fenster, um das Programm zu beenden.");
            }
            catch (Exception ex)
            {
                // This catches what the steps let through, for example a missing source or target
                // folder in GetNewFiles. The success messages are then skipped.
                log(ex.Message);
            }
        }

        private void ProcessFile(string fn, Action<string> log)
        {
            // fn is the file's full path in the target, subfolder included.
            string target = fn;

            try
            {
                // A file that is new to the target has nothing to keep, so only an existing one is
                // moved aside.
                if (File.Exists(target))
                {
                    string ext = Path.GetExtension(target).ToLowerInvariant();
                    if (ExtensionsToRename.Contains(ext))
                    {
                        MoveFileToBak(target, log);
                    }
                }
            }
            catch (Exception ex)
            {
                // The caller still calls CopyTo afterwards, so a failed rename only loses the
                // backup.
                log(ex.Message);
            }
        }

        /// <summary>
        /// A file with fewer than two lines leaves a folder field null. The command file is deleted
        /// after reading, so each command runs only once. Returns false if the file is missing or
        /// if reading or deleting it fails.
        /// </summary>
        private bool ReadInstructions(Action<string> log)
        {
            try
            {
                if (!File.Exists(_pfcFilePath))
                {
                    log("Kommando-Datei nicht gefunden");
                    return false;
                }

                using var sr = new StreamReader(_pfcFilePath);
                _sourceDir = sr.ReadLine();
                _targetDir = sr.ReadLine();
                // This releases the file before File.Delete, so the reader no longer holds it
                // open.
                sr.Close();

                File.Delete(_pfcFilePath);
                return true;
            }
            catch (Exception ex)
            {
                log(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Receives the path relative to the source folder. It rejects only files with a .bak
        /// extension in any case, so the backups are never copied. If reading the extension throws,
        /// the file is kept.
        /// </summary>
        private bool FileFilter(string fn)
        {
            try
            {
                if (Path.GetExtension(fn).Equals(".bak", StringComparison.OrdinalIgnoreCase))
                    return false;
            }
            catch 
            { 
                // ignored
            }
            return true;
        }

        private static void MoveFileToBak(string fileName, Action<string> log)
        {
            try
            {
                // For example, "app.exe" becomes "app.exe.bak". An older backup with that name is
                // deleted first, because File.Move with two arguments does not overwrite.
                string newFileName = fileName + ".bak";
                if (File.Exists(newFileName))
                    File.Delete(newFileName);

                if (File.Exists(fileName))
                    File.Move(fileName, newFileName);
            }
            catch (Exception ex)
            {
                log(fileName + "_" + ex.Message);
            }
        }

        /// <summary>
        /// This works on the source tree, not the target. If one file cannot be deleted, it is
        /// logged and the loop goes on. If listing the tree fails, the whole step ends.
        /// </summary>
        private void CleanBakFiles(Action<string> log)
        {
            try
            {
                var bakFiles = Directory.GetFiles(_sourceDir, "*.bak", SearchOption.AllDirectories);
                foreach (string delFile in bakFiles)
                {
                    try
                    {
                        File.Delete(delFile);
                    }
                    catch (Exception ex)
                    {
                        log(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                log(ex.Message);
            }
        }

        /// <summary>
        /// processFile gets the target path before each copy, which lets an existing file be
        /// renamed to .bak before CopyTo replaces it. Missing subfolders are created on the way.
        /// </summary>
        private static void CopyNewFiles(string sourceDir, string targetDir, 
            Func<string, bool> fileFilter, bool onlyNewerFiles, Action<string> processFile, Action<string> log)
        {
            var dirSource = new DirectoryInfo(sourceDir);
            var newFiles = GetNewFiles(dirSource, new DirectoryInfo(targetDir), fileFilter, onlyNewerFiles);
            if (newFiles.Count <= 0) return;

            foreach (var newfile in newFiles)
            {
                // This is the subfolder path below the source folder. It is empty for files
                // directly in the source.
                string subfolder = GetRightPartOfPath(newfile.DirectoryName, dirSource.FullName);

                string targetPath;
                if (!string.IsNullOrEmpty(subfolder))
                {
                    Directory.CreateDirectory(Path.Combine(targetDir, subfolder));
                    targetPath = Path.Combine(targetDir, subfolder, newfile.Name);
                }
                else
                {
                    targetPath = Path.Combine(targetDir, newfile.Name);
                }

                try
                {
                    log("Kopiere " + newfile.FullName);
                    // CopyTo overwrites, so the copy also goes ahead when the rename did not
                    // happen.
                    processFile?.Invoke(targetPath);
                    newfile.CopyTo(targetPath, true);
                }
                catch (Exception ex)
                {
                    log(ex.Message);
                }
            }
        }

        /// <summary>
        /// A source file is taken if no target file has the same relative path. It is also taken if
        /// the two write times differ and the MD5 contents differ. For example, a source written
        /// later but with identical bytes is skipped. Equal write times skip hashing altogether.
        /// </summary>
        private static List<FileInfo> GetNewFiles(DirectoryInfo dirSource, DirectoryInfo dirTarget, 
            Func<string, bool> fileFilter, bool onlyNewerFiles)
        {
            var sourceFiles = dirSource.GetFiles("*", SearchOption.AllDirectories);
            var existingFiles = dirTarget.GetFiles("*", SearchOption.AllDirectories);
            var ret = new List<FileInfo>();

            foreach (var fi in sourceFiles)
            {
                if (fileFilter(GetRightPartOfPath(fi.FullName, dirSource.FullName)))
                {
                    // For each source file, this searches the whole target list and compares
                    // relative paths with ==, which is case-sensitive.
                    var fiEx = existingFiles.FirstOrDefault(f => 
                        RelativePath(f.FullName, dirTarget.FullName) == RelativePath(fi.FullName, dirSource.FullName));
                    
                    try
                    {
                        if (fiEx == null || 
                            (onlyNewerFiles && fi.LastWriteTimeUtc > fiEx.LastWriteTimeUtc && 
                             !FilesAreEqualHash(fiEx, fi)) ||
                            (fi.LastWriteTimeUtc != fiEx.LastWriteTimeUtc && !FilesAreEqualHash(fiEx, fi)))
                        {
                            ret.Add(fi);
                        }
                    }
                    catch 
                    { 
                        // ignored
                    }
                }
            }
            return ret;
        }

        private static string GetRightPartOfPath(string path, string startAfterDir)
        {
            string[] pathParts = path.Split(Path.DirectorySeparatorChar);
            // The parts of the full folder path are skipped, a trailing separator aside. Example:
            // "C:\a\src\sub" with "C:\a\src\" yields "sub".
            int startIndex = startAfterDir.TrimEnd(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar).Length;

            // Nothing is left when the path is the folder itself, for example a file lying
            // directly in the source folder.
            if (startIndex >= pathParts.Length)
                return "";

            return string.Join(Path.DirectorySeparatorChar.ToString(), pathParts, startIndex, pathParts.Length - startIndex);
        }

        /// <summary>
        /// Both files are read completely. MD5 digests always have the same length, so the loop
        /// compares them byte by byte over one length, and equal digests count as equal content.
        /// </summary>
        private static bool FilesAreEqualHash(FileInfo first, FileInfo second)
        {
            using var md5 = MD5.Create();
            using var firstFile = first.OpenRead();
            using var secondFile = second.OpenRead();
            
            byte[] firstHash = md5.ComputeHash(firstFile);
            byte[] secondHash = md5.ComputeHash(secondFile);

            for (int i = 0; i < firstHash.Length; i++)
            {
                if (firstHash[i] != secondHash[i])
                    return false;
            }
            return true;
        }

        private static string RelativePath(string fullName, string dir)
        {
            string relativePath = fullName;
            // Strips the folder plus one separator, a trailing one aside. Example: "C:\t\x\a.dll"
            // with "C:\t" or "C:\t\" gives "x\a.dll".
            if (relativePath.Contains(dir))
                relativePath = relativePath.Substring(dir.TrimEnd(Path.DirectorySeparatorChar).Length + 1);
            // If dir does not occur in fullName, the full name comes back unchanged.
            return relativePath;
        }
    }
}
