/*
 * Enumeration-like class of backup kinds. Each kind carries a display name, the directory names
 * holding its backups, a file extension and a restore extension. Every static property builds a
 * new instance on each access, so two reads never return the same object.
 */
using System.Collections.Generic;
using LanbeVio.DataTypes;

namespace LanbeVio.FileOperations.Backup
{
    public class BackupType : AvaEnumType
    {
        public string[] DirNames;

        public string   FileExtension;

        public string   RestoreFileExtension;

        public BackupType(string name, string displayName, string[] dirNames, string fileExtension, string restoreFileExtension)
            : base(name, displayName, "")
        {
            DirNames              = dirNames;
            FileExtension         = fileExtension;
            RestoreFileExtension  = restoreFileExtension;
        }

        /// <summary>
        /// Lists all eleven kinds, including None.
        /// </summary>
        public override List<AvaEnumType> AllTypes =>
        [
            None,
            ProjectFiles,
            TextFiles,
            PriceTablesCalc,
            PriceTablesEst,
            Lbs,
            ContactDb,
            AvaAltImport,
            ProjectFilesSiGe,
            Parameterliste,
            Element
        ];

        /// <summary>
        /// Several kinds use "*", "-" or an empty string instead of a concrete FileExtension, and
        /// RestoreFileExtension is empty for most.
        /// </summary>
        public static BackupType None            => new("None", "", new[] { "" }, "-", "");
        public static BackupType ContactDb       => new("ContactDb", "Kontaktdatenbank", new[] { "ContactDb" }, "*", ".cbd");
        public static BackupType Lbs             => new("Lbs", "Leistungsbuch", new[] { "Lbs" }, ".LBInfo", "");
        public static BackupType PriceTablesCalc => new("PriceTablesCalc", "Preistabelle Anbotslegung", new[] { "PriceTables" }, "*", ".preistabelle");
        public static BackupType PriceTablesEst  => new("PriceTablesEst", "Preistabelle Kostenschätzung", new[] { "PriceTablesEst" }, "*", ".schaetzpreise");
        /// <summary>
        /// The two project kinds each name two directories, one for autosaves and one for manual
        /// saves.
        /// </summary>
        public static BackupType ProjectFiles      => new("ProjectFiles", "AVA-Projektdateien", new[] { "Autosave", "ManualSaves" }, ".ATX", "");
        public static BackupType ProjectFilesSiGe  => new("ProjectFilesSiGe", "SIGE-Projektdateien", new[] { "AutosaveSiGe", "ManualSavesSiGe" }, ".sgx", "");
        public static BackupType TextFiles       => new("TextFiles", "LB-Textdateien", new[] { "TextFiles" }, "", ".LBT");
        public static BackupType AvaAltImport    => new("AvaAltImport", "AVA-Projektdateien-Alt", new[] { "AvaAltImport" }, ".AT0", "");
        public static BackupType Parameterliste  => new("Parameterliste", "Parameterlisten", new[] { "Parameterliste" }, ".PAR", "");
        public static BackupType Element         => new("Element", "Element", new[] { "Element" }, ".el", ".el");

        /// <summary>
        /// Returns FullDisplay from the base type.
        /// </summary>
        public override string ToString()
        {
            return FullDisplay;
        }
    }
}
