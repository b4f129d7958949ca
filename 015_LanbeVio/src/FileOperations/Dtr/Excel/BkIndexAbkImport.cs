/*
 * Imports price index series from a zip holding one Access database. Run extracts the .mdb to a
 * temp folder, reads the index table and the value table over OLE DB, and ReadTables joins the
 * values to their series by short name. Data problems are reported through AvaError, and
 * cancellation throws between steps. Run deletes the extracted file and its folder afterwards.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Properties;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.IO.Compression;

namespace LanbeVio.FileOperations.Dtr.Excel
{
    public class BkIndexAbkImport
    {
        const string TableNameIndex = "ZIKAT";
        const string TableNameWerte = "ZIWERTE";
        // Das ist der fest definierte Datenbank-Zugriffsschlüssel des ABK-Katalogs
        private const string AbkDbPassword = "ABK_DB_PASSWORD";

        /// <summary>
        /// Zero-based column positions, read again on every row; with these defaults position 0 of
        /// either table is never read.
        /// </summary>
        public int ColIndexShortName = 1;
        public int ColIndexName = 2;
        public int ColValueShortName = 1;
        public int ColValueDateFrom = 2;
        public int ColValueDateTo = 3;
        public int ColValueIndexValue = 4;

        /// <summary>
        /// Only piCol[0] is used, so an empty list throws. An empty path means ExtractDatabase has
        /// already reported the problem. The file is deleted before its folder because a
        /// non-recursive Directory.Delete needs an empty directory.
        /// </summary>
        public BkIndexCollection Run(List<BkIndexPreImportInfo> piCol, AvaError ae)
        {
            ae.Ct.ThrowIfCancellationRequested();
            BkIndexPreImportInfo pi = piCol[0];
            string mdbFile = ExtractDatabase(pi.FilePath, ae);
            if (string.IsNullOrEmpty(mdbFile))
            {
                return new BkIndexCollection();
            }
            try
            {
                ae.Ct.ThrowIfCancellationRequested();
                string connectionString = GetAbkConnectionString(mdbFile);
                DataTable dtNameIndex = MdbTableToDataTable(connectionString, TableNameIndex);
                DataTable dtValueIndex = MdbTableToDataTable(connectionString, TableNameWerte);
                return ReadTables(dtNameIndex, dtValueIndex, pi.FilePath, ae);
            }
            finally
            {
                File.Delete(mdbFile);
                Directory.Delete(Path.GetDirectoryName(mdbFile)!);
            }
        }

        /// <summary>
        /// Index rows are added first so that value rows can find their series. A value row needs
        /// both dates and the value to parse under the current culture, and both dates must fall in
        /// one calendar month; otherwise the row is reported and skipped. Rows with an unknown
        /// short name are skipped without a report.
        /// </summary>
        internal BkIndexCollection ReadTables(DataTable dtNameIndex, DataTable dtNameWerte, string source, AvaError ae)
        {
            ae.Ct.ThrowIfCancellationRequested();
            BkIndexCollection bkiCol = new BkIndexCollection();
            int minYear = 9999;
            foreach (DataRow row in dtNameIndex.Rows)
            {
                BkIndexImport bki = new BkIndexImport { Name = { SachgebietShort = row[ColIndexShortName].ToString()!, Sachgebiet = row[ColIndexName].ToString()! } };
                bkiCol.Add(bki);
            }
            foreach (DataRow row in dtNameWerte.Rows)
            {
                ae.Ct.ThrowIfCancellationRequested();
                string key = row[ColValueShortName].ToString()!;
                if (bkiCol.Contains(key))
                {
                    BkIndex bki = bkiCol[key];
                    BkIndexItem bkiValue = new BkIndexItem();
                    if (!DateTime.TryParse(row[ColValueDateFrom].ToString(), out DateTime startTime) ||
                        !DateTime.TryParse(row[ColValueDateTo].ToString(), out DateTime endTime))
                    {
                        ae.OnError(source, ErrorType.Warning, Resources.BkiInvalidDate);
                        continue;
                    }
                    // Example: 2021-03-01 to 2021-03-31 gives Year 2021 and Month 3, while
                    // 2021-03-01 to 2021-04-30 is rejected.
                    if (startTime.Month == endTime.Month && startTime.Year == endTime.Year)
                    {
                        bkiValue.Year = startTime.Year;
                        bkiValue.Month = endTime.Month;
                        // This runs before the value is parsed, so a row with good dates but a
                        // non-numeric value still lowers minYear.
                        if (bkiValue.Year < minYear)
                        {
                            minYear = bkiValue.Year;
                        }
                    }
                    else
                    {
                        ae.OnError(source, ErrorType.Error, "Eintrag ungültig da über mehrere Monate");
                        continue;
                    }
                    if (!decimal.TryParse(row[ColValueIndexValue].ToString(), out decimal value))
                    {
                        ae.OnError(source, ErrorType.Error, "Index-Wert ungültig - Keine Zahl {0}", row[ColValueIndexValue]);
                        continue;
                    }
                    bkiValue.Value = value;
                    bki.Add(bkiValue);
                }
            }
            // Each item's price basis is the year before the earliest accepted year, so an
            // earliest year of 2015 gives 2014.
            minYear--;
            foreach (BkIndex indexSet in bkiCol)
            {
                foreach (BkIndexItem value in indexSet)
                {
                    value.PreisbasisYear = minYear;
                }
            }
            return bkiCol;
        }

        /// <summary>
        /// Exactly one entry ending in .mdb, in any case, is required; otherwise
        /// BkiExactlyOneDatabase is reported. That entry is extracted as indices.mdb into a new
        /// temp subdirectory. Any exception is reported with its message after removing whatever
        /// was created. Every failure returns an empty string.
        /// </summary>
        internal static string ExtractDatabase(string archivePath, AvaError ae)
        {
            ae.Ct.ThrowIfCancellationRequested();
            string? mDayPath = null; string? tempPath = null;
            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(archivePath))
                {
                    var mdbEntries = archive.Entries
                        .Where(entry => string.Equals(Path.GetExtension(entry.FullName), ".mdb", StringComparison.OrdinalIgnoreCase))
                        .ToList();
                    if (mdbEntries.Count != 1)
                    {
                        ae.OnErrorFile(archivePath, ErrorType.Error, Resources.BkiExactlyOneDatabase);
                        return "";
                    }
                    mDayPath = Directory.CreateTempSubdirectory("ava-bki-").FullName;
                    tempPath = Path.Combine(mDayPath, "indices.mdb");
                    mdbEntries[0].ExtractToFile(tempPath);
                    return tempPath;
                }
            }
            catch (Exception ex) {
                if (tempPath != null && File.Exists(tempPath)) { File.Delete(tempPath); }
                if (mDayPath != null) { Directory.Delete(mDayPath); }
                ae.OnErrorFile(archivePath, ErrorType.Error, ex.Message);
                return "";
            }
        }
        
        /// <summary>
        /// Uses the ACE OLE DB 12.0 provider with the catalog's fixed password, so that provider
        /// must be installed on the machine.
        /// </summary>
        private static string GetAbkConnectionString(string mdbFilePath)
            => $"Provider=Microsoft.ACE.OLEDB.12.0;Data Source={mdbFilePath};Jet OLEDB:Database Password={AbkDbPassword};";
        
        /// <summary>
        /// Reads the whole table. The table name is concatenated into the query, and only the class
        /// constants are passed in. Fill copies all rows before the using block closes the
        /// connection.
        /// </summary>
        private static DataTable MdbTableToDataTable(string connectionString, string tableName)
        {
            DataTable dataTable = new DataTable();

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                string query = "SELECT * FROM " + tableName;

                connection.Open();
                OleDbDataAdapter adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(dataTable);
                return dataTable;
            }
        }
    }
}
