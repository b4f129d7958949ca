/*
 * Parses a legacy tab-separated SiGe text file into a SiGeItemCollection and separately reads a
 * binary list of component names made of fixed-size records. ReadSiGeFile creates a SiGeReaderOld
 * and calls Init, which loads and splits the text, before Run, which turns each line into an item.
 * Parsing is stateful: the last Leistung, Gefaehrdung and Massnahme keywords and the current
 * Leistungsbuch carry over to later lines, so line order in the file matters. Problems are
 * reported through AvaError instead of being thrown to the caller.
 */
using LanbeVio;
using LanbeVio.AvaText;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.Logics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Baukoordination.DataTypes;

namespace Baukoordination.FileOperations;

public class ReadOldSiGe
{
    /// <summary>
    /// Negative values mark line types that do not produce content items; each Gemeinsam value is
    /// the lowercase-letter twin of the uppercase type with the same base name.
    /// </summary>
    public enum SiGeType { Leistungsbuch = -3, Allgemein = -2, Beschreibung = -1, None = 0, Leistung = 1, Gefaehrdung = 2, Massnahme = 3, LeistungGemeinsam = 4, GefaehrdungGemeinsam = 5, MassnahmeGemeinsam = 6 };

    private class SiGeReaderOld
    {
        /// <summary>
        /// Receives only valid items whose IsGemImport is false; Gemeinsam items are numbered in
        /// Run but not added here.
        /// </summary>
        public SiGeItemCollection SiGeCol;
        /// <summary>
        /// Outer key is the column index (1 and up) in the semicolon-separated date fields and
        /// inner key is the item's Index; column 0 goes into the item's own Bauzeit instead.
        /// </summary>
        public SortedDictionary<int, SortedDictionary<string, SiGeBauzeitItem>> BauzeitBauteilData;

        private DataControl _dc;
        private string _text;
        private string[] _lines;
        /// <summary>
        /// The three keywords persist across lines so that, for example, L "Dach", G "Absturz", M
        /// "Gerüst" yields a Massnahme item that carries all three keywords.
        /// </summary>
        private string _stwL;
        private string _stwG;
        private string _stwM;
        /// <summary>
        /// Gemeinsam items and ordinary items are numbered by separate counters, each starting at
        /// 1.
        /// </summary>
        private int _id;
        private int _idGem;
        private Leistungsbuch _currentLb;
        private AvaError _ae;
        private string _filePath;

        public void Init(DataControl dc, Leistungsbuch defaultLb, string filePath, AvaError ae)
        {
            _dc = dc;
            _filePath = filePath;
            _currentLb = defaultLb;
            _ae = ae;

            using (var sr = new StreamReader(filePath, Encoding.GetEncoding(1252)))
            {
                SiGeCol = new SiGeItemCollection();
                _text = sr.ReadToEnd();
                // Only CRLF pairs become record breaks; lone LF characters remain inside fields,
                // where they separate multiple values in a cell.
                _text = _text.Replace("\r\n", "\r");
                _text = _text.Replace("\"", "");
                _lines = _text.Split('\r');
                // The first line is blanked so that Run skips it as empty.
                _lines[0] = "";
                _stwL = "";
                _stwG = "";
                _stwM = "";
                _id = 0;
                _idGem = 0;
            }
        }
       
        /// <summary>
        /// With vorlage true, plain SiGeItem objects are built and no construction-time data is
        /// read.
        /// </summary>
        public void Run(bool vorlage)
        {
            BauzeitBauteilData = new SortedDictionary<int, SortedDictionary<string, SiGeBauzeitItem>>();
            foreach (var line in _lines)
            {
                if (!string.IsNullOrEmpty(line))
                {
                    List<SiGeItem> items = CreateSiGeItemFromLine(line, vorlage);

                    foreach (SiGeItem item in items)
                    {
                        // Invalid items get no id, so ids stay consecutive: a valid, an invalid
                        // and then a valid line get ids 1 and 2.
                        if (item.IsValid())
                        {
                            if (item.IsGemImport)
                            {
                                _idGem++;
                                item.Id = _idGem;
                            }
                            else
                            {
                                _id++;
                                item.Id = _id;
                                SiGeCol.Add(item);
                            }
                        }
                    }
                }
            }
        }

        private List<SiGeItem> CreateSiGeItemFromLine(string line, bool vorlage)
        {
            List<SiGeItem> res = new List<SiGeItem>();
            // The item is added before any checks, so a line with too few columns still returns
            // one default item, which Run then tests with IsValid.
            SiGeItem newItem = vorlage ? new SiGeItem() : new SiGeItemProjektMain();
            res.Add(newItem);

            string[] parts = line.Split('\t');
            // Columns 0 to 8 are all read below, so at least nine tab-separated fields are
            // required.
            if (parts.Length < 9)
            {
                return res;
            }
            var sgType = GetSgTypeFromChar(parts[0].ToCharArray()[0]);
            switch (sgType)
            {
                case SiGeType.Leistung:
                case SiGeType.LeistungGemeinsam:
                    _stwL = parts[1];
                    newItem.Leistung.Stichwort = _stwL;
                    List<string> firms = parts[2].Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    // A firm list uses the OneEntry variant, while hazard and regulation lists
                    // further down use FromStringList.
                    newItem.PrimaryDataList = SiGeSourceReferenceCollection.FromStringListOneEntry(firms, SiGeSourceReference.SourceType.Firma);
                    break;
                case SiGeType.Gefaehrdung:
                case SiGeType.GefaehrdungGemeinsam:
                    _stwG = parts[1];
                    // A Gefaehrdung line reuses the keyword of the last Leistung line seen.
                    newItem.Leistung.Stichwort = _stwL;
                    newItem.Gefaehrdung.Stichwort = _stwG;
                    List<string> hazards = parts[2].Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    newItem.PrimaryDataList = SiGeSourceReferenceCollection.FromStringList(hazards, SiGeSourceReference.SourceType.Gefahr);
                    break;
                case SiGeType.Massnahme:
                case SiGeType.MassnahmeGemeinsam:
                    _stwM = parts[1];
                    newItem.Leistung.Stichwort = _stwL;
                    newItem.Gefaehrdung.Stichwort = _stwG;
                    newItem.Massnahme.Stichwort = _stwM;
                    List<string> regulations = parts[2].Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    newItem.PrimaryDataList = SiGeSourceReferenceCollection.FromStringList(regulations, SiGeSourceReference.SourceType.Regulation);
                    break;
                case SiGeType.Leistungsbuch:
                    // A B line changes the Leistungsbuch used for LV positions on all following
                    // lines, and the result may be null; a name that differs, compared after
                    // trimming and uppercasing, only produces a warning.
                    _currentLb = LogicItemLoad.GetLeistungsbuch(parts[1], null, false);
                    if (_currentLb != null && string.CompareOrdinal(_currentLb.Kenndaten.Bezeichnung.ToUpper().Trim(), parts[2].ToUpper().Trim()) != 0)
                    {
                        _ae.OnErrorFile(_filePath, ErrorType.Warning, "Leistungsbuch {0} hat einen anderen Namen ({1}) als in SiGe-Datei ({2}) angegeben", _currentLb.Nummer, _currentLb.Kenndaten.Bezeichnung, parts[2].Trim());
                    }

                    break;
                // D, A and unknown letters produce a warning, but the item still goes through the
                // remaining column parsing below.
                default:
                    _ae.OnErrorFile(_filePath, ErrorType.Warning, "Nicht unterstützer Datentyp {0}", sgType.ToString());
                    break;
            }
            newItem.IsGemImport = (sgType == SiGeType.LeistungGemeinsam ||
                                    sgType == SiGeType.GefaehrdungGemeinsam || 
                                    sgType == SiGeType.MassnahmeGemeinsam);
            List<string> lvPositions = parts[3].Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            newItem.LvPosList = SiGePosReferenceCollection.FromStringList(_dc, _currentLb, lvPositions, _ae);
            // Positions that are present but resolve to nothing, for example because no
            // Leistungsbuch is set, are reported once as a count.
            if (lvPositions.Count > 0 && newItem.LvPosList.Count == 0)
            {
                _ae.OnErrorFile(_filePath, ErrorType.Warning, "{0} LV-Positionen bei {1} wurden ignoriert, da kein Leistungsbuch zugeordnet werden kann", lvPositions.Count, newItem.Text);
            }

            List<string> attachments = parts[4].Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            newItem.Unterlagen = SiGeSourceReferenceCollection.FromStringList(attachments, SiGeSourceReference.SourceType.Attachment);
            // Cell line breaks are LF only and are widened to CRLF before conversion to the
            // internal text format.
            newItem.Hinweise = LanbeVio.AvaText.Global.PlaintextToInternal(parts[5].Replace("\n", "\r\n"));
            newItem.LText = LanbeVio.AvaText.Global.PlaintextToInternal(parts[8].Replace("\n", "\r\n"));

            if (!vorlage)
            {
                if (newItem is SiGeItemProjektMain item)
                {
                    // Only project items whose content type is Massnahme get dates; parts[6] holds
                    // start dates and parts[7] holds day counts, both separated by semicolons and
                    // matched by position.
                    if (!string.IsNullOrEmpty(parts[6]) && newItem.CTyp == SiGeItem.ContentType.Massnahme)
                    {
                        string[] bzVon = parts[6].Split(';');
                        string[] bzTage = [];
                        if (!string.IsNullOrEmpty(parts[7]))
                        {
                            bzTage = parts[7].Split(';');
                        }

                        for (var i = 0; i < bzVon.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(bzVon[i]))
                            {
                                AvaDateTime von = new AvaDateTime(false);
                                // Reassigning von later does not change bis, so bis stays the
                                // empty date unless a day count above 1 is given.
                                AvaDateTime bis = von;
                                try
                                {
                                    // DateTime.Parse uses the current culture to read the date
                                    // text.
                                    von = new AvaDateTime(DateTime.Parse(bzVon[i]), false);
                                    if (i < bzTage.Length)
                                    {
                                        var cnt = ConvertUtils.StringToInt(bzTage[i], null);
                                        // The count includes the start day: a start of 01.03 with
                                        // a count of 5 gives 01.03 + 4 days = 05.03.
                                        if (cnt > 1)
                                        {
                                            DateTime dt = von.ToDateTime();
                                            dt = dt.AddDays(cnt - 1);
                                            bis = new AvaDateTime(dt, false);
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    _ae.OnError(_filePath, ErrorType.Warning, e.Message);
                                }

                                var bauteilzeitItem = new SiGeBauzeitItem(item, von, bis);

                                if (i == 0)
                                {
                                    item.Bauzeit.Add(bauteilzeitItem);
                                }
                                else
                                {
                                    if (!BauzeitBauteilData.ContainsKey(i))
                                    {
                                        BauzeitBauteilData.Add(i, new SortedDictionary<string, SiGeBauzeitItem>());
                                    }

                                    // SortedDictionary.Add throws if two items share an Index in
                                    // the same column; ReadSiGeFile then catches the exception,
                                    // and the whole file yields an empty collection.
                                    BauzeitBauteilData[i].Add(item.Index, bauteilzeitItem);
                                }
                            }
                        }
                    }
                }
            }

            return res;
        }

    }

    private const string Cr = "\r";
    private const string Lf = "\n";

    /// <summary>
    /// Uppercase L, G and M map to the normal types and their lowercase forms map to the Gemeinsam
    /// types; any other character gives None.
    /// </summary>
    public static SiGeType GetSgTypeFromChar(char type)
    {
        switch (type)
        {
            case 'L':
                return SiGeType.Leistung;
            case 'G':
                return SiGeType.Gefaehrdung;
            case 'M':
                return SiGeType.Massnahme;
            case 'l':
                return SiGeType.LeistungGemeinsam;
            case 'g':
                return SiGeType.GefaehrdungGemeinsam;
            case 'm':
                return SiGeType.MassnahmeGemeinsam;
            case 'D':
                return SiGeType.Beschreibung;
            case 'B':
                return SiGeType.Leistungsbuch;
            case 'A':
                return SiGeType.Allgemein;

        }
        return SiGeType.None;
    }

    /// <summary>
    /// The file is read as a 64-byte header followed by 64-byte records, each made of a 2-byte
    /// value that is skipped and 62 characters in code page 850; on error, the names read so far
    /// are returned.
    /// </summary>
    public static List<string> ReadSiGeBauteil(string filePath, AvaError ae)
    {
        List<string> res = new List<string>();
        try
        {
            using var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            using var br = new BinaryReader(fs, Encoding.GetEncoding(850));
            var buf = new char[64];
            br.BaseStream.Seek(64, SeekOrigin.Begin);
            // A record is read only if a full 64 bytes remain, so a truncated tail is ignored.
            while (br.BaseStream.Position + 64 <= br.BaseStream.Length)
            {
                br.ReadInt16();

                var read = br.Read(buf, 0, 62);
                if (read == 0)
                {
                    break;
                }

                // ProcessFileBuffer also clears buf, so a short read cannot leave characters from
                // the previous record.
                var line = ProcessFileBuffer(buf);
                res.Add(line);
            }
            br.Close();
        }
        catch (Exception e)
        {
            ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
        }

        return res;
    }


    /// <summary>
    /// template selects plain SiGeItem objects instead of project items, and btbzData is null if
    /// reading fails.
    /// </summary>
    public static SiGeItemCollection ReadSiGeFile(DataControl dc, string filePath, bool template, Leistungsbuch defaultLb,  out SortedDictionary<int, SortedDictionary<string, SiGeBauzeitItem>> btbzData, AvaError ae)
    {
        SiGeItemCollection result = new SiGeItemCollection();
        btbzData = null;
        try
        {
            var srr = new SiGeReaderOld();
            srr.Init(dc, defaultLb, filePath, ae);
            srr.Run(template);
            result = srr.SiGeCol;
            btbzData = srr.BauzeitBauteilData;
        }
        catch (Exception e)
        {
            ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
        }

        return result;
    }

    private static string ProcessFileBuffer(char[] buf)
    {
        // NUL padding characters are removed wherever they occur in the record before the
        // remaining characters are joined.
        string sbuf = buf.Where(t => !t.Equals(char.Parse("\0"))).Aggregate("", (current, t) => current + t);

        Array.Clear(buf, 0, buf.Length);
        // The result is passed through CleanInvalidXmlChars and then trimmed of surrounding
        // whitespace.
        return ConvertUtils.CleanInvalidXmlChars(sbuf, true, true).Trim();
    }
}
