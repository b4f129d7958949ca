/*
 * Turns a SiGeOperation value into its German label text, with one switch case for each of four
 * known operations.
 */
namespace LanbeVio
{
    public static class EnumToString
    {
        public static string SiGeOperationToString(LanbeVio.FileOperations.SiGeOperation sop)
        {
            switch (sop)
            {
                case FileOperations.SiGeOperation.LoadProject:
                    return "Projekt laden";
                case FileOperations.SiGeOperation.NewProject:
                    return "Neues Projekt";
                case FileOperations.SiGeOperation.RestoreProject:
                    return "Projekt wiederherstellen";
                case FileOperations.SiGeOperation.OpenTemplate:
                    return "Vorlage öffnen";
                // Any other value yields an empty string rather than an exception, so callers may
                // receive blank text.
                default:
                    return "";
            }
        }
    }
}
