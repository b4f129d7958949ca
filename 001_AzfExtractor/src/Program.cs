/*
 * Extracts a ZIP archive into a folder, replacing existing files. It runs unattended from a source
 * and mode given as arguments, or interactively from console prompts. Main logs progress to a file
 * under the user's application-data folder and returns 0, or 1 when an exception reaches it. Both
 * routes end in one extraction routine that checks that each entry resolves inside the target
 * folder before writing it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;

namespace AzfExtractor
{
    public class Program
    {
        static int Main(String[] args)
        {
            string logFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sydanix-Software", "azfExLog.txt");
            StreamWriter wr = null;

            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(logFilePath));
                wr = new StreamWriter(logFilePath);
                // The arguments are joined without separators before splitting on ';', so
                // "pkg.zip;AutoUpd" gives source "pkg.zip" and mode AutoUpd whether it arrives as
                // one argument or as several. Without a ';', mode stays None.
                String arg = String.Concat(args);
                string[] sArgs = arg.Split(';');
                Mode mode = Mode.None;
                String src = "";
                if (sArgs.Length > 1)
                {
                    src = sArgs[0];
                    wr.WriteLine(src);
                    // A relative source is resolved against the executable's folder, while an
                    // absolute source is left unchanged.
                    src = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? string.Empty, src);
                    // When the mode text is not recognized, TryParse leaves mode at None, which
                    // leads to manual extraction.
                    Enum.TryParse(sArgs[1], out mode);
                    wr.WriteLine(mode);
                }
                if (mode == Mode.AutoUpd)
                    CopyAutoUpdateFile(src);
                else
                    ManualExtraction();
            }
            catch (Exception ex)
            {
                // If creating the log folder or the writer fails, wr is still null and nothing is
                // logged.
                if (wr != null)
                {
                    wr.WriteLine(ex.Message);
                    wr.Close();
                }
                return 1;
            }
            wr.WriteLine("Success");
            wr.Close();
            return 0;
        }

        public enum Mode { None, AutoUpd }

        /// <summary>
        /// Any failure while opening or reading the archive returns the names gathered so far,
        /// which may be none.
        /// </summary>
        public static List<string> GetFileList(string archivePath)
        {
            List<string> fileEntryNames = new List<string>();

            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(archivePath))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        fileEntryNames.Add(entry.FullName);
                    }
                }
            }
            catch { }

            return fileEntryNames;
        }

        private static void CopyAutoUpdateFile(string archivePath)
        {
            string destinationPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), "SYDANIX-Software");
            ExtractAndOverwriteZip(archivePath, destinationPath);
        }

        private static void ManualExtraction()
        {
            Console.WriteLine("Azf-Extraktor: Quelle eingeben!");
            string archivePath = Console.ReadLine();

            Console.WriteLine("Azf-Extraktor: Ziel eingeben!");
            string destinationFolder = Console.ReadLine();

            try
            {
                ExtractAndOverwriteZip(archivePath, destinationFolder);
                Console.WriteLine("Erfolgreich entpackt!");
            }
            catch (Exception ex)
            {
                // Errors are printed here rather than rethrown, so Main still logs success and
                // returns 0.
                Console.WriteLine(ex);
            }
            Console.ReadKey();
        }

        private static void ExtractAndOverwriteZip(string archivePath, string destinationFolder)
        {
            using (ZipArchive archive = ZipFile.OpenRead(archivePath))
            {
                if (!Directory.Exists(destinationFolder))
                {
                    Directory.CreateDirectory(destinationFolder);
                }

                // The trailing separator stops a sibling folder such as C:\outer from passing the
                // prefix test for C:\out.
                string rootPath = Path.GetFullPath(destinationFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    // Example: with target C:\out, entry "../x.txt" resolves to C:\x.txt, which
                    // lacks the prefix C:\out\, so extraction throws. Entries already written stay
                    // in place.
                    string destinationPath = Path.GetFullPath(Path.Combine(destinationFolder, entry.FullName));
                    if (!destinationPath.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase))
                        throw new IOException("Eintrag liegt außerhalb des Zielordners: " + entry.FullName);

                    // An empty Name marks a directory entry, whose path ends in a separator, so
                    // GetDirectoryName returns that directory itself.
                    if (entry.Name == "")
                    {
                        string dirPath = Path.GetDirectoryName(destinationPath);
                        if (!string.IsNullOrEmpty(dirPath))
                        {
                            Directory.CreateDirectory(dirPath);
                        }
                    }
                    else
                    {
                        string parentPath = Path.GetDirectoryName(destinationPath);
                        if (!string.IsNullOrEmpty(parentPath))
                        {
                            Directory.CreateDirectory(parentPath);
                        }
                        // The parent folder is created first, and true replaces an existing file.
                        entry.ExtractToFile(destinationPath, true);
                    }
                }
            }
        }

    }
}
