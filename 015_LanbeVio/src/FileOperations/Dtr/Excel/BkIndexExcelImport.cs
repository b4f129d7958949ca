/*
 * Turns BKI construction-price index data into a BkIndexCollection. Run takes one or more
 * pre-import infos. Hochbau and Sonderbau sheets are first flattened into IBkiExcelImportLine
 * entries and pivoted into Dt by CreateImportDataTable, while a GesamtCsv info supplies its own
 * table as Dt. Run then maps Dt's month columns to year/month pairs, builds one BkIndexImport per
 * row through InitFromCode, and adds a BkIndexItem for each month cell that parses. Eib.StartRow
 * decides whether month headers come from the column names or from the first row, and
 * _currentType, set by Run, steers how InitFromCode splits codes.
 */
using System.Text;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Logics;
using LanbeVio.Properties;
using System.Data;

namespace LanbeVio.FileOperations.Dtr.Excel
{
    public class BkIndexExcelImport
    {
        /// <summary>
        /// Fixed column positions in Dt: the first three columns hold id, code and price basis, and
        /// month values start at the fourth.
        /// </summary>
        private enum BkIndexColumns
        {
            Id = 0,
            Code = 1,
            Basis = 2,
            FirstDataCol = 3
        }

        /// <summary>
        /// Shared with Eib; Run checks its cancellation token at the start and for each row, and
        /// reports import errors and warnings through it.
        /// </summary>
        private AvaError _avaError;
        public ExcelImportBase Eib;
        /// <summary>
        /// Replaced during Run, either by a GesamtCsv info's table or by the pivot built in
        /// CreateImportDataTable.
        /// </summary>
        public DataTable Dt;

        /// <summary>
        /// Maps a Dt column index to its (year, month); cleared and rebuilt on each Run before the
        /// rows are read.
        /// </summary>
        private readonly SortedDictionary<int, Tuple<int, int>> _mapColumnYearMonth;
        /// <summary>
        /// Set by Run and read by InitFromCode, so InitFromCode splits codes by format only after
        /// Run has set it.
        /// </summary>
        private BkiImportFormat _currentType;

        public BkIndexExcelImport(bool useMicrosoft, DataTable dt, AvaError ae)
        {
            _avaError = ae;
            Eib = new ExcelImportBase(_avaError, useMicrosoft, ExcelImportType.BkIndex);
            Dt = dt;
            _mapColumnYearMonth = new SortedDictionary<int, Tuple<int, int>>();
        }

        public BkIndexCollection Run(List<BkIndexPreImportInfo> piCol, BkiImportFormat type, out Dictionary<string, int> preisbasisMap)
        {
            _avaError.Ct.ThrowIfCancellationRequested();
            _currentType = type;
            var result = new BkIndexCollection();
            
            var bki = new List<IBkiExcelImportLine>();
            preisbasisMap = new Dictionary<string, int>();
            foreach(var info in piCol)
            {
                if (type == BkiImportFormat.WmBkvHochbau)
                {
                    var lines = ConvertHochbauImport(info);
                    bki.AddRange(lines);
                    // The first line's date keys this sheet's price basis year; Dictionary.Add
                    // throws if two infos start with the same month.
                    if (lines.Count > 0)
                    {
                        preisbasisMap.Add(lines[0].GetValueDate(), info.PreisbasisYear);
                    }
                }
                else if (type == BkiImportFormat.WmBkvSonderbau)
                {
                    var lines = ConvertSonderbauImport(info);
                    bki.AddRange(lines);
                    if (lines.Count > 0)
                    {
                        preisbasisMap.Add(lines[0].GetValueDate(), info.PreisbasisYear);
                    }
                }
                else if (type == BkiImportFormat.GesamtCsv)
                {
                    // Only the table is taken, so with several GesamtCsv infos the last one wins;
                    // bki stays empty and no pivot is built.
                    Dt = info.Dt;
                }
            }

            // Dt is rebuilt only when a sheet produced lines; otherwise the constructor's table or
            // a GesamtCsv table is used.
            if (bki.Count > 0)
            {
                CreateImportDataTable(bki);
            }

            // Without id, code and basis columns nothing can be read, so an error is reported and
            // the empty collection is returned.
            if (Dt == null || Dt.Columns.Count < 3)
            {
                _avaError.OnError("BKI-Import", ErrorType.Error, Resources.BkiMissingColumns);
                return result;
            }

            _mapColumnYearMonth.Clear();
            // With StartRow 0 the month headers are the column names; with StartRow 1 they are
            // read from row 0 inside the loop below.
            if (Eib.StartRow == 0)
            {
                for (var col = 0; col < Dt.Columns.Count; col++)
                {
                    var dateTuple = DateToYearMonth(Dt.Columns[col].ToString()!);
                    if (dateTuple != null)
                    {
                        _mapColumnYearMonth.Add(col, dateTuple);
                    }
                }
            }

            for (var row = 0; row < Dt.Rows.Count; row++)
            {
                _avaError.Ct.ThrowIfCancellationRequested();
                var dataRow = Dt.Rows[row];
                var index = InitFromCode(dataRow[(int)BkIndexColumns.Id].ToString()!.Trim(), dataRow[(int)BkIndexColumns.Code].ToString()!.Trim(), dataRow[(int)BkIndexColumns.Basis].ToString()!.Trim());
                for (var col = 0; col < Dt.Columns.Count; col++)
                {
                    if (col >= (int)BkIndexColumns.FirstDataCol)
                    {
                        // With StartRow 1, row 0 only fills _mapColumnYearMonth and its index
                        // receives no items; columns whose header is not a date are skipped in
                        // every row.
                        if (row == 0 && Eib.StartRow == 1)
                        {
                            var dateTuple = DateToYearMonth(dataRow[col].ToString()!);
                            if (dateTuple != null)
                            {
                                _mapColumnYearMonth.Add(col, dateTuple);
                            }

                        }
                        else if (_mapColumnYearMonth.ContainsKey(col))
                        {
                            if (col <= _mapColumnYearMonth.Last().Key)
                            {
                                var strValue = dataRow[col].ToString()!;
                                // Blank cells are skipped silently; text that is not a number
                                // gives a warning with the 1-based row number.
                                if (!string.IsNullOrWhiteSpace(strValue))
                                {
                                    var value = ConvertUtils.StringToDecimal(strValue, out var success);
                                    if (!success)
                                    {
                                        _avaError.OnError("BKI-Import", ErrorType.Warning, Resources.BkiInvalidValue, row + 1, strValue);
                                    }
                                    else
                                    {
                                        // The price basis defaults to the row's Basis column but
                                        // is overridden by the year already recorded for that
                                        // month, either by a sheet above or by an earlier row.
                                        // Example: if "03-2024" maps to 2021, every March 2024
                                        // item gets 2021; if it is unmapped, this row's basis is
                                        // stored for later rows.
                                        var item = new BkIndexItem { PreisbasisYear = index.ImportPreisbasis, Year = _mapColumnYearMonth[col].Item1, Month = _mapColumnYearMonth[col].Item2, Value = value };
                                        var key = YearMonthToDateString(item.Year, item.Month);
                                        if (preisbasisMap.TryGetValue(key, out var basisPreisYear))
                                        {
                                            item.PreisbasisYear = basisPreisYear;
                                        }
                                        else
                                        {
                                            preisbasisMap[key] = index.ImportPreisbasis;
                                        }
                                        index.Add(item);
                                    }
                                }
                            }
                        }
                    }
                }

                // Rows without items are dropped; indexes already selected in Eib.ImportData are
                // marked active.
                if (!index.IsEmpty())
                {
                    if (Eib.ImportData.SelectedIndexes.Contains(index.Index))
                    {
                        index.Aktiv = true;
                    }
                    result.Add(index);
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the same "MM-yyyy" key that GetValueDate produces, so items match preisbasisMap;
        /// 2024 and 3 give "03-2024". A month outside 1 to 12 makes the DateTime constructor throw.
        /// </summary>
        private static string YearMonthToDateString(int year, int month)
        {
            var d = new DateTime(year, month, 1);
            return d.ToString("MM-yyyy");
        }

        /// <summary>
        /// Reads a header cell as a month after removing asterisks. It tries a date string in the
        /// current culture first, then a five-character Excel serial number, so 45352 gives March
        /// 2024. Anything else returns null, which leaves the column out.
        /// </summary>
        private static Tuple<int, int>? DateToYearMonth(string value)
        {
            value = value.Replace("*", "");
            if (DateTime.TryParse(value, out var date))
            {
                return new Tuple<int, int>(date.Year, date.Month);
            }

            if (value.Length == 5 && double.TryParse(value, out var oaDate))
            {
                var d = DateTime.FromOADate(oaDate);
                return new Tuple<int, int>(d.Year, d.Month);
            }

            return null;
        }

        /// <summary>
        /// Splits the code at underscores and ignores the first part. With GesamtCsv, four parts
        /// mean subject area, LG and price share: "BKI_HB_LG01_L" gives Hochbau, "01" and Lohn.
        /// Five parts add a ULG before the price share. Every other code, including those pivoted
        /// from sheets, joins the middle parts onto the subject area, clears LG and takes the last
        /// part as the price share: "BKI_HB_Erdarbeiten_L-Bayern" gives Hochbau_Erdarbeiten and
        /// Lohn-Bayern.
        /// </summary>
        public BkIndexImport InitFromCode(string id, string code, string basis)
        {
            var parts = code.Split('_');
            var index = new BkIndexImport();
            // Codes with fewer than four parts return an index with none of the code fields set.
            if (parts.Length < 4)
            {
                return index;
            }

            index.ImportId = ConvertUtils.StringToInt(id);
            index.ImportPreisbasis = (short)ConvertUtils.StringToInt(basis);
            index.Name.Sachgebiet = ToSachgebiet(parts[1]);
            index.Name.SachgebietShort = parts[1];
            index.Name.Lg = ToLg(parts[2]);
            if (parts.Length == 4 && _currentType == BkiImportFormat.GesamtCsv)
            {
                index.Name.Preisanteil = ToPaName(parts[3]);
                index.Name.PreisanteilShort = parts[3];
            }
            else if (parts.Length == 5 && _currentType == BkiImportFormat.GesamtCsv)
            {
                index.Name.Ulg = parts[3];
                index.Name.Preisanteil = ToPaName(parts[4]);
                index.Name.PreisanteilShort = parts[4];
            }
            else
            {
                for (var i = 2; i < parts.Length - 1; i++)
                {
                    index.Name.SachgebietShort += "_" + parts[i];
                    index.Name.Sachgebiet += "_" + parts[i];
                }

                index.Name.Lg = "";
                index.Name.Preisanteil = ToPaName(parts[parts.Length - 1]);
                index.Name.PreisanteilShort = parts[parts.Length - 1];
            }

            return index;
        }

        /// <summary>
        /// Reads a Hochbau sheet with names in column 2 and values from column 6 on. Row 4 +
        /// StartRow holds the main price-share headings and row 6 + StartRow the secondary ones; on
        /// a Wechselblatt both sit two rows lower. Data rows start at the secondary header row. The
        /// result is an empty list when there is no import month.
        /// </summary>
        public List<IBkiExcelImportLine> ConvertHochbauImport(BkIndexPreImportInfo preImportInfo)
        {
            if (!preImportInfo.ImportMonth.HasValue)
            {
                return [];
            }

            var dt = preImportInfo.Dt;
            var mainDateInd = 4 + Eib.StartRow;
            var secDateRow = 6 + Eib.StartRow;
            if (preImportInfo.IsWechselblatt)
            {
                mainDateInd += 2;
                secDateRow += 2;
            }
            const int sachgebietColumn = 2;
            const int firstDataColumn = 6;
            // Keeps the last non-blank main heading across columns and rows, so blank heading
            // cells inherit the one to their left.
            string baupreisanteilMainColumn = string.Empty;
            string lastBaupreisanteil = string.Empty;
            List<IBkiExcelImportLine> result = new List<IBkiExcelImportLine>();
            for (var row = secDateRow; row < dt.Rows.Count; row++)
            {
                var arbeitskategorienNameCell = dt.Rows[row][sachgebietColumn]?.ToString();

                if (string.IsNullOrWhiteSpace(arbeitskategorienNameCell))
                {
                    continue;
                }

                var arbeitskategorienName = ProcessSachgebiet(arbeitskategorienNameCell);
                // Taken before the column loop so that every column of a dash row resolves against
                // the previous row's name, even though lastBaupreisanteil changes inside the loop.
                var previousBaupreisanteil = lastBaupreisanteil;

                for (var col = firstDataColumn; col < dt.Columns.Count; col++)
                {
                    var baupreisanteilMain = dt.Rows[mainDateInd][col]?.ToString();
                    if (!string.IsNullOrWhiteSpace(baupreisanteilMain))
                    {
                        baupreisanteilMainColumn = baupreisanteilMain;
                    }

                    var baupreisanteilSecondary = dt.Rows[secDateRow][col]?.ToString();
                    var value = ConvertUtils.StringToDecimal(dt.Rows[row][col]?.ToString()!, out var success);
                    // Cells that do not parse as decimals produce no line.
                    if (success)
                    {
                        if (arbeitskategorienName.StartsWith("-"))
                        {
                            var resolvedArbeitskategorienName = ResolveDashInName(arbeitskategorienName, previousBaupreisanteil);
                            result.Add(new BkiExcelImportHochbau(baupreisanteilMainColumn, baupreisanteilSecondary, 
                                resolvedArbeitskategorienName, value, preImportInfo.ImportMonth.Value, preImportInfo.PreisbasisYear));
                            lastBaupreisanteil = resolvedArbeitskategorienName;

                        }
                        else
                        {
                            lastBaupreisanteil = arbeitskategorienName;
                            result.Add(new BkiExcelImportHochbau(baupreisanteilMainColumn, baupreisanteilSecondary, 
                                lastBaupreisanteil, value, preImportInfo.ImportMonth.Value, preImportInfo.PreisbasisYear));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reads a Sonderbauvorhaben sheet as two side-by-side blocks, each from row 6 + StartRow
        /// down. The left block has names in column 2 and values in column 6, the right block names
        /// in column 9 and values in column 12, and the left block's lines come first. There is no
        /// Wechselblatt offset here.
        /// </summary>
        public List<IBkiExcelImportLine> ConvertSonderbauImport(BkIndexPreImportInfo preImportInfo)
        {
            var result = new List<IBkiExcelImportLine>();
            var dt = preImportInfo.Dt;
            var secDateRow = 6 + Eib.StartRow;
            for (var row = secDateRow; row < dt.Rows.Count; row++)
            {
                AddSonderbauvorhabenLine(result, dt, row, 2, 6, preImportInfo);
            }

            for (var row = secDateRow; row < dt.Rows.Count; row++)
            {
                AddSonderbauvorhabenLine(result, dt, row, 9, 12, preImportInfo);
            }

            return result;
        }

        /// <summary>
        /// Adds a line only when there is an import month, the processed name is non-empty and the
        /// value cell parses as a decimal.
        /// </summary>
        private static void AddSonderbauvorhabenLine(List<IBkiExcelImportLine> output, DataTable dt, int row, int nameColumn, int wertColumn, BkIndexPreImportInfo preImportInfo)
        {
            if (!preImportInfo.ImportMonth.HasValue)
            {
                return;
            }

            var baupreisanteilMain = ProcessSachgebiet(dt.Rows[row][nameColumn].ToString()!);
            var value = ConvertUtils.StringToDecimal(dt.Rows[row][wertColumn].ToString()!.Trim(), out var success);
            if (!string.IsNullOrEmpty(baupreisanteilMain) & success)
            {
                output.Add(new BkiExcelImportSonderbauvorhaben(baupreisanteilMain, value, preImportInfo.ImportMonth.Value, preImportInfo.PreisbasisYear));
            }
        }

        /// <summary>
        /// Pivots the lines into columns lfd, Code, Basis and one column per "MM-yyyy" date in
        /// first-seen order, keeping only the first value per code and date. A header row repeating
        /// the column names comes first, and Run's StartRow 1 path reads it as month headings. Each
        /// code row gets a running lfd number and the price basis of its first date entry as Basis.
        /// </summary>
        private void CreateImportDataTable(List<IBkiExcelImportLine> output)
        {
            var tmpDic = new Dictionary<string, Dictionary<string, Tuple<decimal, int>>>();
            var dates = new List<string>();
            foreach (var index in output)
            {
                var code = index.GetCode();
                if (!tmpDic.ContainsKey(code))
                {
                    tmpDic.Add(code, []);
                }

                if (!tmpDic[code].ContainsKey(index.GetValueDate()))
                {
                    tmpDic[code].Add(index.GetValueDate(), new Tuple<decimal, int>(index.GetValue(), index.GetPreisbasis()));
                }

                if (!dates.Contains(index.GetValueDate()))
                {
                    dates.Add(index.GetValueDate());
                }
            }

            Dt = new DataTable();
            Dt.Columns.Add("lfd");
            Dt.Columns.Add("Code");
            Dt.Columns.Add("Basis");
            foreach (var date in dates)
            {
                Dt.Columns.Add(date);
            }

            var header = Dt.NewRow();
            header[0] = "lfd";
            header[1] = "Code";
            header[2] = "Basis";
            var i = 3;
            foreach (var date in dates)
            {
                header[i] = date;
                i++;
            }

            Dt.Rows.Add(header);
            var lfd = 1;
            foreach (var index in tmpDic)
            {
                var row = Dt.NewRow();
                row[0] = lfd.ToString();
                row[1] = index.Key;
                row[2] = index.Value.First().Value.Item2;
                foreach (var pair in index.Value)
                {
                    // Values are placed by column name, so dates a code lacks stay empty.
                    row[pair.Key] = pair.Value.Item1;
                }
                Dt.Rows.Add(row);
                lfd++;
            }
        }


        /// <summary>
        /// Removes the leading dash and replaces the end of the previous name with the new parts,
        /// dropping one previous part per new part beyond the first. Example: "-_Fliesen" splits
        /// into an empty part and Fliesen, so offset is 1. With previous name "Ausbau_Maler",
        /// Ausbau is kept and joined with "_Fliesen" to give "Ausbau_Fliesen". The join has no
        /// separator, and the empty first part supplies the underscore.
        /// </summary>
        private static string ResolveDashInName(string arbeitskategorienName, string firstАrbeitskategorienName)
        {
            var parts = arbeitskategorienName.Substring(1).Trim().Split('_');
            var offset = parts.Length - 1;
            var parts2 = firstАrbeitskategorienName.Trim().Split('_');
            if (parts2.Length > offset)
            {
                var first = parts2.Take(parts2.Length - offset).ToArray();
                arbeitskategorienName = string.Join("_", first) + string.Join("_", parts);
            }
            else
            {
                arbeitskategorienName = string.Join("_", parts);
            }
            return arbeitskategorienName;
        }

        /// <summary>
        /// Strips a leading LG in any case, so "lg05" becomes "05".
        /// </summary>
        private static string ToLg(string codePart)
        {
            if (codePart.ToUpper().StartsWith("LG"))
            {
                return codePart.Substring(2);
            }

            return codePart;
        }

        /// <summary>
        /// Expands the subject-area abbreviation; unknown ones are returned unchanged.
        /// </summary>
        private static string ToSachgebiet(string codePart)
        {
            if (codePart == "VI")
            {
                return "Vekehr/Infrastruktur";
            }

            if (codePart == "SB")
            {
                return "Straßenbau/Bitumen";
            }

            if (codePart == "WS")
            {
                return "Wohnbau- und Siedlungsbau";
            }

            if (codePart == "SW")
            {
                return "Siedlungswasserbau";
            }

            if (codePart == "BB")
            {
                return "Brückenbau";
            }

            if (codePart == "HB")
            {
                return "Hochbau";
            }

            if (codePart == "SBV")
            {
                return "Sonderbauvorhaben";
            }

            return codePart;
        }

        /// <summary>
        /// Expands L, S and G, and turns an "L-" prefix into "Lohn-", so "L-Bayern" becomes
        /// "Lohn-Bayern"; anything else is returned unchanged.
        /// </summary>
        private static string ToPaName(string codePart)
        {
            if (codePart == "L")
            {
                return "Lohn";
            }

            if (codePart == "S")
            {
                return "Sonstiges";
            }

            if (codePart == "G")
            {
                return "Gesamt";
            }

            if (codePart.StartsWith("L-"))
            {
                codePart = codePart.Remove(0, 1);
                codePart = codePart.Insert(0, "Lohn");
            }

            return codePart;
        }

        /// <summary>
        /// Resets only the shared ExcelImportBase; Dt and the month map are left as they are.
        /// </summary>
        public void Reset()
        {
            Eib.Reset(ExcelImportType.BkIndex);
        }

        /// <summary>
        /// Normalises a sheet name into an underscore code. Periods and commas are dropped, and
        /// dashes are dropped unless the text starts with one, in which case all are kept. Each
        /// whitespace run becomes one underscore, umlauts and ß become two letters, and trailing
        /// underscores are trimmed before the words are capitalised. Example: "Erdarbeiten, Böden."
        /// becomes "Erdarbeiten_Boeden".
        /// </summary>
        private static string ProcessSachgebiet(string input)
        {
            var result = new StringBuilder();
            var lastWasUnderscore = false;
            var startsWithDash = input.StartsWith("-");

            var umlautMap = new Dictionary<char, string>
            {
                { 'Ä', "ae" }, { 'ä', "ae" }, { 'Ü', "ue" }, { 'ü', "ue" }, { 'Ö', "oe" }, { 'ö', "oe" }, { 'ß', "ss" }
            };

            foreach (var c in input)
            {
                if (c == '.' || c == ',')
                {
                    continue;
                }

                if (c == '-' && !startsWithDash)
                {
                    continue;
                }

                if (char.IsWhiteSpace(c))
                {
                    if (!lastWasUnderscore)
                    {
                        result.Append('_');
                        lastWasUnderscore = true;
                    }
                }
                else
                {
                    if (umlautMap.TryGetValue(c, out var replacement))
                    {
                        result.Append(replacement);
                    }
                    else
                    {
                        result.Append(c);
                    }
                    lastWasUnderscore = false;
                }
            }

            return CapitalizeWords(result.ToString().TrimEnd('_', ' '));
        }

        /// <summary>
        /// Upper-cases the first letter and lower-cases the rest of each underscore-separated word;
        /// empty words are kept.
        /// </summary>
        private static string CapitalizeWords(string input)
        {
            var words = input.Split('_');
            for (var i = 0; i < words.Length; i++)
            {
                if (words[i].Length > 0)
                {
                    words[i] = char.ToUpper(words[i][0]) + words[i].Substring(1).ToLower();
                }
            }
            return string.Join("_", words);
        }
    }
}
