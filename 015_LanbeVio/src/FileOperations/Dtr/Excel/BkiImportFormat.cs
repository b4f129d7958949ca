/*
 * Lists the BKI import formats as AvaEnumType values, each with an internal name and a German
 * display text that ToString returns.
 */
using LanbeVio.DataTypes;

namespace LanbeVio.FileOperations.Dtr.Excel
{
    public class BkiImportFormat : AvaEnumType
    {
        /// <summary>
        /// A new list is built on every access.
        /// </summary>
        public override List<AvaEnumType> AllTypes => new()
        {
            Unknown,
            Unspecified,
            Abk8Zip,
            GesamtCsv,
            WmBkvHochbau,
            WmBkvSonderbau
        };

        /// <summary>
        /// The internal name goes to the base twice, as name and as third argument.
        /// </summary>
        private BkiImportFormat(string name, string fullDisplay) : base(name, fullDisplay, name)
        {
        }

        /// <summary>
        /// Each property builds a new instance on every access, so comparing formats relies on how
        /// AvaEnumType defines equality.
        /// </summary>
        public static BkiImportFormat Unknown => new("Unknown", "Unbekannt");

        public static BkiImportFormat Unspecified => new("ExcelUnspecified", "Xlsx");

        public static BkiImportFormat Abk8Zip => new("Abk8Zip", "Abk8-Datei");

        public static BkiImportFormat GesamtCsv => new("XlsGesamtCsv", "Gesamt Csv");
        
        public static BkiImportFormat WmBkvHochbau => new("XlsWmBkvHochbau", "Baukostenveränderung Hochbau");

        public static BkiImportFormat WmBkvSonderbau => new("XlsWmBkvSonderbau", "Baukostenveränderung Sonderbauvorhaben");

        public override string ToString()
        {
            return FullDisplay;
        }
    }
}
