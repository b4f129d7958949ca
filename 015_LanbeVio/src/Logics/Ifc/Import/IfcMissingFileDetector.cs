/*
 * Finds IFC files that a project and its elements refer to but that no longer exist on disk, and
 * rewrites their paths once new locations are known. GetMissingFromProject scans the project's
 * processed files first and then each element's own, listing each missing path once regardless of
 * letter case. ApplyResolvedPaths takes an old-to-new path dictionary and updates every matching
 * FileInfo in the same collections. An empty dictionary returns at once.
 */
using System.Collections.Generic;
using System.IO;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc;

namespace LanbeVio.Logics.Ifc.Import
{
    public static class IfcMissingFileDetector
    {
        public static List<IfcFileInfoContainer> GetMissingFromProject(IfcProcessedFileCollection projectFiles, ElementCollection projectElements)
        {
            // Case-insensitive, so C:\A.ifc and c:\a.ifc are reported once. Only the first
            // FileInfo seen for a path is returned.
            HashSet<string> seenPaths = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
            List<IfcFileInfoContainer> missing = new List<IfcFileInfoContainer>();

            CollectMissing(projectFiles, seenPaths, missing);

            foreach (Element element in projectElements)
            {
                if (element.IfcContent != null)
                    CollectMissing(element.IfcContent.ProcessedFiles, seenPaths, missing);
            }

            return missing;
        }

        public static void ApplyResolvedPaths(Dictionary<string, string> resolvedPaths, IfcProcessedFileCollection projectFiles, ElementCollection projectElements)
        {
            if (resolvedPaths.Count == 0)
                return;

            ApplyToCollection(resolvedPaths, projectFiles);

            foreach (Element element in projectElements)
            {
                if (element.IfcContent != null)
                    ApplyToCollection(resolvedPaths, element.IfcContent.ProcessedFiles);
            }
        }

        private static void CollectMissing(IfcProcessedFileCollection files, HashSet<string> seenPaths, List<IfcFileInfoContainer> missing)
        {
            foreach (IfcFileProcessed processedFile in files)
            {
                IfcFileInfoContainer fileInfo = processedFile.FileInfo;
                // Empty paths and existing files are passed over. The set is updated last, so it
                // only ever holds missing paths, and its Add returns false for repeats.
                if (string.IsNullOrEmpty(fileInfo.FilePath) == false && File.Exists(fileInfo.FilePath) == false && seenPaths.Add(fileInfo.FilePath))
                    missing.Add(fileInfo);
            }
        }

        private static void ApplyToCollection(Dictionary<string, string> resolvedPaths, IfcProcessedFileCollection files)
        {
            foreach (IfcFileProcessed processedFile in files)
            {
                // Keys match according to the passed dictionary's comparer, not the
                // case-insensitive set used when collecting.
                if (resolvedPaths.TryGetValue(processedFile.FileInfo.FilePath, out string resolvedPath))
                    processedFile.FileInfo.FilePath = resolvedPath;
            }
        }
    }
}
