/*
 * Reads legacy fixed-layout files into the in-memory model: line-based text files (positions,
 * evaluation codes, closing text, cost groups, elements) and fixed-record binary files (groups,
 * book definitions, project info, prices, assignment signs, schedules, inserted elements). Each
 * reader skips a header region, walks records by fixed field widths and mostly reports problems
 * through the error sink Ae instead of throwing, keeping what it already collected. The position,
 * upper-group, schedule and price readers resolve numbers through project.Hauptgruppen,
 * project.Obergruppen and project.Positions, so those must be filled first. Instance fields carry
 * position-parser state and the price tables collected during one load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LanbeVio.Config;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LargeString = LanbeVio.DataTypes.Pos.Text.LargeString;
using LanbeVio.Config.Datatypes.ImportedFile;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using Menge = LanbeVio.DataTypes.Pos.Menge;
namespace LanbeVio.FileOperations.OldInternal
{
    /// <summary>
    /// Gets the data access Dc and the error sink Ae from OldFileHandling. An instance keeps parser
    /// state between calls, so one position file has to be read to its end before another starts.
    /// Each price load resets only the imported-table collection it fills.
    /// </summary>
    public class ReadOldSaves : OldFileHandling
    {
        /// <summary>
        /// Tables touched while reading global calculated-price files; reset by
        /// LoadPreistabelleCalc, filled by ReadPrFile, then handed to ApplyImportedPreistabellen in
        /// one go.
        /// </summary>
        private PreistabelleCollection _importedPreistabellenCalc;
        /// <summary>
        /// Same role for estimated-price tables; reset by LoadPreistabelleEst and LoadLocalPreiss,
        /// filled through GetPreistabelleEst.
        /// </summary>
        private PreistabelleCollection _importedPreistabellenEst;
        /// <summary>
        /// Key (gap type name plus number, e.g. "Al3") of the last gap line seen. It is cleared at
        /// each new position header, so consecutive lines with the same key are merged into one gap
        /// only within a position.
        /// </summary>
        private string _lastLueckenkennung;
        /// <summary>
        /// A PO/PZ header line that already belongs to the next position. At0ToLeistungsposition
        /// stops on it, and the next call starts from it instead of reading a new line. Empty means
        /// the next line comes from the stream.
        /// </summary>
        private string _unprocessedLine = "";

        public ReadOldSaves(DataControl dc, AvaError ae)
            : base(dc, ae) { }

        /// <summary>
        /// Each line is one entry: columns 0 to 29 hold the number and the rest the designation,
        /// both trimmed. For example, "12" padded to 30 characters and followed by "Erdarbeiten"
        /// gives Number "12" and Bezeichnung "Erdarbeiten". A line shorter than 30 characters makes
        /// Substring throw; the catch reports it and returns the entries read before it.
        /// </summary>
        public AuswertungsKennZeichenCollection ReadAkz(string filePath)
        {
            AuswertungsKennZeichenCollection akzCollection = new AuswertungsKennZeichenCollection();
            try
            {
                StreamReader sr = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read),
                    Encoding.GetEncoding(850));
                while (!sr.EndOfStream)
                {
                    AuswertungsKennZeichen akz = new AuswertungsKennZeichen();
					String line = ConvertUtils.CleanInvalidXmlChars(sr.ReadLine());
                    if (line != null)
                    {
                        akz.Number = line.Substring(0, 30).Trim();
                        akz.Bezeichnung = line.Substring(30).Trim();
                    }
                    // An entry is added even when the cleaned line is null, leaving both of its
                    // fields unset.
                    akzCollection.Add(akz);
                }
                sr.Close();
                return akzCollection;
            }
            catch (Exception e)
            {
				this.Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
                return akzCollection;
            }
        }
        
        /// <summary>
        /// Repeatedly asks At0ToLeistungsposition for the next position and shares lineCounter by
        /// reference, so messages name the current line. A position without PosIndex is reported
        /// and dropped. For a repeated PosIndex, the first position stays in project.Positions and
        /// later ones are only reported. On an exception, the error names the last line number
        /// read.
        /// </summary>
        public void ReadAt0(DataControl dc, LvProjectData project, string at0Path, string lastSelectedLb)
        {
            int lineCounter = 0;
            try
            {
                StreamReader sr = new StreamReader(at0Path, Encoding.GetEncoding(850));
                while (!sr.EndOfStream)
                {
					LeistungsPosition pos = this.At0ToLeistungsposition(sr, project, ref lineCounter, lastSelectedLb, at0Path);
                    if (pos == null)
                        continue;
                    if (string.IsNullOrEmpty(pos.PosIndex))
                    {
						this.Ae.OnErrorFile(at0Path, ErrorType.Warning, "Leere Positionszeile ({0}) wird ignoriert ", lineCounter.ToString());
                    }
                    else if (!project.Positions.Contains(pos.PosIndex))
                    {
                        project.Positions.Add(pos);
                    }
                    else
                    {
						this.Ae.OnErrorFile(at0Path, ErrorType.Warning, "Mehrfach vorhandene Position {0}", pos.PrintPrefix(false, "Z"));
                    }
                }
                sr.Close();
            }
            catch (Exception e)
            {
				this.Ae.OnErrorFile(at0Path, ErrorType.Error, "Letzte Zeile: {0}\r\n{1}", lineCounter.ToString(), e.Message);
            }
        }


        /// <summary>
        /// Builds one position from the stream. The first PO or PZ line fills its header, and the
        /// following AL, AB, BL, MA and M3 lines add gaps and quantities. The next PO/PZ line is
        /// parked in _unprocessedLine and ends the call. The book starts as the one named by
        /// lastSelectedLb and is then decided by the upper group. A failing line is reported as
        /// unreadable and the loop goes on. At end of stream, the position built so far is
        /// returned.
        /// </summary>
        private LeistungsPosition At0ToLeistungsposition(StreamReader sr, LvProjectData project, ref int lineCounter, 
                                                            string lastSelectedLb, string filePath)
        {
            bool first = true;
            Leistungsbuch leistungsbuch = LogicItemLoad.GetLeistungsbuch(lastSelectedLb, project, true);
            LeistungsPosition lp = new LeistungsPosition();
            
            while (!sr.EndOfStream)
            {
                try
                {
                    string line;
                    // Start with the parked header line if there is one. It was counted when first
                    // read, so lineCounter only grows for lines taken from the stream.
                    if (string.IsNullOrEmpty(_unprocessedLine))
                    {
                        // The line goes through ForceStringLength with 42; the header columns
                        // below read up to index 41.
                        line = ForceStringLength(ConvertUtils.CleanInvalidXmlChars(sr.ReadLine()), 42);
                        lineCounter++;
                    }
                    else
                    {
                        line = _unprocessedLine;
                    }

                    // The first two characters are the record code. pos walks the header columns:
                    // group number at 2 to 3, upper group at 5 to 6, position number from 8 up to
                    // 19.
                    string type = line.Substring(0, 2);
                    int pos = 2;

                    switch (type)
                    {
                        case "PO":
                        case "PZ":
                            // Only the first header line of a call is parsed; a second one means
                            // the current position is complete.
                            if (first)
                            {
                                // Gaps of the new position must not merge with the last gap of the
                                // previous one.
                                _lastLueckenkennung = "";
                                first = false;
                                
                                if (type == "PZ")
                                {
                                    lp.Herkunft = PosHerkunft.Projektzusatz;
                                }

                                // The group is looked up by its two-character number. When it
                                // carries a book from the group file, the position gets the
                                // starting book for now.
                                lp.Hauptgruppe = project.Hauptgruppen.GetHauptgruppeByNumber(line.Substring(pos, 2).Trim());
                                if (lp.Hauptgruppe != null && lp.Hauptgruppe.LeistungsbuchOnlyOldReadIn != null)
                                {
                                    lp.Leistungsbuch = leistungsbuch;
                                }
                                pos += 3;

                                lp.Obergruppe = project.Obergruppen.GetObergruppeByNumber(line.Substring(pos, 2).Trim(), lp.Hauptgruppe);
                                // An upper group without its own book inherits the one its group
                                // carries. A found upper group then decides the book; without an
                                // upper group, the starting book stays.
                                if (lp.Obergruppe != null && lp.Obergruppe.Leistungsbuch == null 
                                    && lp.Hauptgruppe != null
                                    && lp.Hauptgruppe.LeistungsbuchOnlyOldReadIn != null)
                                {
                                    lp.Obergruppe.Leistungsbuch = lp.Hauptgruppe.LeistungsbuchOnlyOldReadIn;
                                }
                                if (lp.Obergruppe != null)
                                {
                                    leistungsbuch = lp.Obergruppe.Leistungsbuch;
                                }
                                lp.Leistungsbuch = leistungsbuch;

                                // Without a book the text index cannot be set, so the header is
                                // abandoned. The error is fatal, the parked line is cleared, and
                                // the partly filled position is returned for ReadAt0 to handle
                                // like any other result.
                                if (lp.Leistungsbuch == null)
                                {
                                    Ae.OnErrorFile(filePath, ErrorType.Fatal,
                                        "{0}: Konnte Leistungsbuch nicht zuordnen ({1})",
                                        lp.PrintPrefix(false, "Z"), lineCounter);
                                    _unprocessedLine = "";
                                    return lp;
                                }
                                pos += 3;

                                // Columns 8 to 19 hold the position number; a shorter line gives
                                // everything from column 8. HandleOldMultiposition strips a "#n"
                                // suffix into ContentId before the text index is set against the
                                // resolved book.
                                String leistungsPosNummer = (line.Length >= 20) ? line.Substring(pos, 20 - pos).Trim() : line.Substring(pos).Trim();
                                leistungsPosNummer = HandleOldMultiposition(leistungsPosNummer, out lp.ContentId);
                                lp.SetTextIndexFromString(leistungsPosNummer, false, leistungsbuch, this.Ae); 
                                
                                // Remaining header columns: 20 is the multiple code, and 22 holds
                                // W or E for Wahl- or Eventualposition (any other value leaves Art
                                // as it was). 23 to 24 is the assignment sign, 25 the variant, and
                                // 26 a page break when its number is above zero. 30 to 34 is the
                                // cost group, 35 G, 36 R and 37 W are flags, and 40 to 41 is the
                                // Leistungsteil.
                                lp.Mehrfachkennzahl = line.Substring(20, 1).Trim();
                                if (line[22] == 'W')
                                    lp.Art = PosArt.Wahlposition;
                                if (line[22] == 'E')
                                    lp.Art = PosArt.Eventualposition;
                                lp.Zuordnungszeichen = line.Substring(23, 2).Trim();
                                lp.Variante = line.Substring(25, 1).Trim();
                                lp.Seitenvorschub = line.Substring(26, 1).Trim().StringToInt(null) > 0;
                                lp.Kostengruppe = line.Substring(30, 5).Trim();
                                if (line[35] == 'G')
                                    lp.IsGarantiePosition = true;
                                if (line[36] == 'R')
                                    lp.IsRegiePosition = true;
                                if (line[37] == 'W')
                                    lp.IsWesentlichePosition = true;
                                lp.Leistungsteil = line.Substring(40, 2).Trim();

                                // The header is consumed, so the parked line must be cleared, or
                                // the next pass would parse it again.
                                _unprocessedLine = "";
                            }
                            else
                            {
                                // Parking the line lets the next call start the following position
                                // without rereading the stream.
                                _unprocessedLine = line;
                                return lp;
                            }
                            break;
                        case "AL":
                            // Gap lines pass on the text after the two-letter code; AL, AB and BL
                            // differ only in the gap type.
                            AddPositionsluecke(line.Substring(2), lp, LueckenType.Al, filePath, lineCounter);
                            break;
                        case "AB":
                            AddPositionsluecke(line.Substring(2), lp, LueckenType.Ab, filePath, lineCounter);
                            break;
                        case "BL":
                            AddPositionsluecke(line.Substring(2), lp, LueckenType.Bl, filePath, lineCounter);
                            break;
                        case "MA":
                            // Quantity and unit share one field, and the unit starts five
                            // characters after the decimal point. Example: in "MA  12.500 m2" the
                            // point is at 6, so i is 11. The quantity comes from columns 2 to 9
                            // ("12.500") and the unit from column 11 ("m2").
                            int i = line.IndexOf('.') + 5;
                            decimal menge = line.Substring(2, i - 1 - 2).Trim().StringToDecimalInternal(null);
                            string einheit = line.Substring(i).Trim();
                            lp.Einheit = new EinheitClass(einheit);
                            lp.SetMenge(Menge.MType.Input, menge);
                            break;
                        // MB and ME lines are accepted and skipped without a warning.
                        case "MB":
                        case "ME":
                            break;
                        // M3 lines carry only a number, which is stored as the room-book quantity.
                        case "M3":
                            lp.SetMenge(Menge.MType.Raumbuch,
                                        line.Substring(2).StringToDecimalInternal(null));
                            break;
                        default:
							this.Ae.OnErrorFile(filePath, ErrorType.Warning, "Unbekannter Positionscode {0}({1})", type, lineCounter);
                            break;                          
                    }
                }
                catch
                {
					this.Ae.OnErrorFile(filePath, ErrorType.Error, "Unlesbare Zeile {0}", lineCounter);
                }
            }
            return lp;
        }

        /// <param name="textIndexWithoutlb">Used until OldInternal position creation isnt lbIndex-safe</param>
        private static String HandleOldMultiposition(String textIndexWithoutlb, out int alternativPositionId)
        {
            // Splits an old multi-position suffix off a position number. Only a '#' in the
            // second-to-last place counts. The character after it, parsed and plus one, becomes
            // the id, and '#' plus that character are removed. Example: "012345#2" returns
            // "012345" with id 3, while "012345" or "0123#45" come back unchanged with id 0. A
            // non-digit after '#' leaves TryParse at 0, so the id becomes 1.
            alternativPositionId = 0;
            if (textIndexWithoutlb.Contains('#') && textIndexWithoutlb.LastIndexOf("#", StringComparison.Ordinal) == textIndexWithoutlb.Length - 2)
            {
                Int32.TryParse(textIndexWithoutlb.Substring(textIndexWithoutlb.IndexOf('#') + 1), out alternativPositionId);
                alternativPositionId = alternativPositionId + 1;
                textIndexWithoutlb = textIndexWithoutlb.Remove(textIndexWithoutlb.IndexOf('#'));
            }

            return textIndexWithoutlb;
        }
        
        /// <summary>
        /// Reads a short fixed-width text header in order. First, 9 characters are skipped. Then
        /// come the price-basis day, month and year (3, 3 and 4 characters), and the last selected
        /// book, group, upper group and long group (2 each). It ends with one license character and
        /// 60 trailing characters. The shared buffer works because ProcessFileBuffer zeroes it
        /// after each field, so a short read never shows characters left from an earlier, longer
        /// one.
        /// </summary>
        public void ReadAt1(LvProjectData p, string at1Path, out AccessControlClass.LizenzMode licenseMode)
        {
            try
            {
                using (StreamReader sr = new StreamReader(at1Path, Encoding.GetEncoding(850)))
                {
                
                    // Datei-Dummy
					Char[] buf = new Char[70];
                    sr.Read(buf, 0, 5); ProcessFileBuffer(buf);
                    sr.Read(buf, 0, 4); ProcessFileBuffer(buf);

                    // Datum Stichtag
                    sr.Read(buf, 0, 3);
                    string day = ProcessFileBuffer(buf);

                    sr.Read(buf, 0, 3);
                    string monat = ProcessFileBuffer(buf);

                    sr.Read(buf, 0, 4);
                    string jahr = ProcessFileBuffer(buf);

                    p.Kenndaten.PreisbasisDate = new AvaDateTime(jahr, monat, day);
                    
                    
                    // Leistungsbuch, Hauptgruppe, Obergruppe, Langgruppe
                    sr.Read(buf, 0, 2); p.LastSelectedLb = ProcessFileBuffer(buf);
                    sr.Read(buf, 0, 2); p.LastSelectedHg = ProcessFileBuffer(buf);
                    sr.Read(buf, 0, 2); p.LastSelectedOg = ProcessFileBuffer(buf);
                    sr.Read(buf, 0, 2); p.LastSelectedLg = ProcessFileBuffer(buf);

                    // Lizenz-Anzeige
                    sr.Read(buf, 0, 1);
                    // buf[0] is used as the raw character, not run through ProcessFileBuffer. If
                    // the read returned nothing, it is still zero from the previous clear.
                    licenseMode = NumberToLizenzVersion(buf[0]);                    

                    // (Rohtext-Barkode)
                    sr.Read(buf, 0, 60);
                    ProcessFileBuffer(buf);
                }
            }
            catch (Exception e)
            {
                Ae.OnErrorFile(at1Path, ErrorType.Fatal, e.Message);
                
                // default lizenzinformation
                licenseMode = AccessControlClass.LizenzMode.Vollversion;                
            }
        }

        /// <summary>
        /// Maps the character's code, not its digit: code 1 gives Demo, 2 Student and 3 Schule. The
        /// digit character '1' has code 49 and so falls to Vollversion, like every other value.
        /// </summary>
        private static AccessControlClass.LizenzMode NumberToLizenzVersion(char n)
        {
            switch ((int)n)
            {
                case 1: return AccessControlClass.LizenzMode.Demo;
                case 2: return AccessControlClass.LizenzMode.Student;
                case 3: return AccessControlClass.LizenzMode.Schule;
                default: return AccessControlClass.LizenzMode.Vollversion;
            }
        }

        public void ReadAt2(DataControl dc, LvProjectData project, string at2Path)
        {
            // The text reading itself is done by TextLeistungsbuch.ReadAt2. Each returned text is
            // then stored in project.Zusatzpositionen under its TextIndex.
            var txtPositionen = TextLeistungsbuch.ReadAt2(at2Path, Ae);
            foreach (Positionstext newTextpos in txtPositionen)
            {
                project.Zusatzpositionen[newTextpos.TextIndex] = newTextpos;
            }
        }

        /// <summary>
        /// Reads schedule records into start and end dates of existing positions. After a 128-byte
        /// header, each record has 6 skipped bytes, a 20-character position index, and start day,
        /// month and year as Int16. Then come the duration in days as Int16 and 94 skipped bytes,
        /// 128 bytes in all when each character takes one byte. Records are collected first and
        /// applied afterwards.
        /// </summary>
        public void ReadAtz(LvProjectData project, string filePath)
        {
            try
            {
                BinaryReader br = new BinaryReader(new FileStream(filePath, FileMode.Open, FileAccess.Read), Encoding.Default);
                br.BaseStream.Seek(128, SeekOrigin.Begin);

                List<AtzRecord> atz = new List<AtzRecord>();
                // Reading stops once fewer than two bytes remain, so a single trailing byte does
                // not start a record.
                while (br.BaseStream.Position < br.BaseStream.Length - 1)
                {
                    AtzRecord a = new AtzRecord();                   
                    
                    br.ReadInt16();
                    br.ReadInt32();
                    
                    // Positionsindex
                    char[] buf = br.ReadChars(20);
                    a.Num = ProcessFileBuffer(buf).Trim();                    
                    
                    // Start-Datum
                    a.StartDate = ReadAvaDateTimeBzStyle(br);

                    // Dauer
                    a.Duration = br.ReadInt16();

                    atz.Add(a);

                    br.ReadBytes(1);
                    br.ReadBytes(93);
                }
                foreach (AtzRecord a in atz)
                {
                    // The index is looked up with GetPosByPosIndexWithoutLb. A result that is not
                    // a LeistungsPosition becomes null, and that record is skipped, as is one with
                    // an invalid start date.
                    LeistungsPosition lp = project.Positions.GetPosByPosIndexWithoutLb(a.Num) as LeistungsPosition;
                    if (lp != null && a.StartDate.IsValid())
                    {
                        lp.BzpStartDate = a.StartDate;
                        // The end date is the start plus Duration days. Duration 10 puts the end
                        // ten days after the start; Duration 0 makes start and end the same day.
                        lp.BzpEndDate = new AvaDateTime(a.StartDate.ToDateTime().AddDays(a.Duration));
                    }
                }
            }
            catch (Exception e)
            {
                Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
            }
        }

        /// <summary>
        /// Reads fixed 100-byte group records after a 100-byte header. Each record holds a
        /// 2-character number, 3 skipped bytes, a 70-character designation and a 2-character book
        /// number resolved to a book. A read that returns nothing ends the loop. Any exception is
        /// reported as fatal, and the groups read so far are returned.
        /// </summary>
        public HauptgruppeCollection ReadHgFile(DataControl dc, string hgPath)
        {
            HauptgruppeCollection hgList = new HauptgruppeCollection();
            try
            {
                BinaryReader br = new BinaryReader(new FileStream(hgPath, FileMode.Open, FileAccess.Read), Encoding.GetEncoding(850));
                // One buffer serves every field; ProcessFileBuffer zeroes it after each use.
                char[] buf = new char[100];

                br.BaseStream.Seek(100, SeekOrigin.Begin); // Datei-Dummy
                // Only whole records are read; a trailing fragment shorter than 100 bytes is
                // ignored.
                while (br.BaseStream.Position + 100 <= br.BaseStream.Length)
                {
                    Hauptgruppe hg = new Hauptgruppe();

                    // Nummer der Hauptgruppe
                    // (Anliefervorschrift 
                    //  gewährleistet das
                    //  vorhanden sein der Info)
                    if (br.Read(buf, 0, 2) == 0) 
                        break;
                    hg.Nummer = ProcessFileBuffer(buf).Substring(0, 2);
                    br.BaseStream.Seek(3, SeekOrigin.Current);

                    // Bezeichnung der Hauptgruppe
                    // (Anliefervorschriftgewährleistet das
                    //  vorhanden sein der Info)
                    if (br.Read(buf, 0, 70) == 0)
                        break;
                    hg.Bezeichnung = ProcessFileBuffer(buf);

                    // Name des Leistungsbuches
                    // (Ist evtl. Bestandteil des Originaldatensatzes)
                    if (br.Read(buf, 0, 2) == 0)
                        break;
                    hg.LeistungsbuchOnlyOldReadIn = 
                        LogicItemLoad.GetLeistungsbuch(ProcessFileBuffer(buf), dc.Project, true);                

                    hgList.Add(hg);
                    // Skips to the next record boundary. Example: a record starting at 200 reads
                    // 77 bytes and stands at 277. 277 % 100 is 77, so 23 bytes are skipped to
                    // reach 300.
                    br.BaseStream.Seek(100-(br.BaseStream.Position%100), SeekOrigin.Current);
                }
                br.Close();
            }
            catch (Exception e)
            {
                Ae.OnErrorFile(hgPath, ErrorType.Fatal, e.Message);
            }
            return hgList;
        }

        /// <summary>
        /// Reads upper-group records with the same 100-byte layout as the group file. Each has a
        /// 2-character parent group number resolved through project.Hauptgruppen, a 2-character
        /// number and 1 skipped byte. Then come a 70-character designation and a 2-character book
        /// number resolved to a book. Afterwards the books may be replaced by the parents' books.
        /// </summary>
        public ObergruppeCollection ReadOgFile(DataControl dc, LvProjectData project, string ogPath)
        {
            ObergruppeCollection ogList = new ObergruppeCollection();
            try
            {
                BinaryReader br = new BinaryReader(new FileStream(ogPath, FileMode.Open, FileAccess.Read), Encoding.GetEncoding(850));
                char[] buf = new char[100];

                br.BaseStream.Seek(100, SeekOrigin.Begin); // Datei-Dummy
                while (br.BaseStream.Position + 100 <= br.BaseStream.Length)
                {
                    Obergruppe og = new Obergruppe();

                    // Nummer der zugehörigen Hauptgruppe
                    // (Anliefervorschrift 
                    //  gewährleistet das
                    //  vorhanden sein der Info)
                    if (br.Read(buf, 0, 2) == 0) 
                        break;
                    og.HauptgruppeParent = 
                        project.Hauptgruppen.GetHauptgruppeByNumber(ProcessFileBuffer(buf));

                    // Nummer der Obergruppe
                    // (s.o.)
                    if (br.Read(buf, 0, 2) == 0)
                        break;
                    og.Nummer = ProcessFileBuffer(buf);
                    br.BaseStream.Seek(1, SeekOrigin.Current);

                    // Bezeichnung der Obergruppe
                    //(s.o.)
                    if (br.Read(buf, 0, 70) == 0)
                        break;
                    og.Bezeichnung = ProcessFileBuffer(buf);

                    // Name des Leistungsbuches
                    // (Ist evtl. Bestandteil des Originaldatensatzes)
                    if (br.Read(buf, 0, 2) == 0)
                        break;
                    og.Leistungsbuch = 
                        LogicItemLoad.GetLeistungsbuch(ProcessFileBuffer(buf), project, true);                

                    ogList.Add(og);
                    br.BaseStream.Seek(100-(br.BaseStream.Position%100), SeekOrigin.Current);
                }

                // When all upper groups ended up with the same book (all null included) and groups
                // exist, each upper group takes the book its parent group carries from the group
                // file. First throws if a parent is null or not in project.Hauptgruppen; the catch
                // then reports a fatal error and returns the list as it stands. An empty list
                // passes All with no replacement.
                if (ogList.All(og => og.Leistungsbuch == ogList.First().Leistungsbuch) && project.Hauptgruppen.Count > 0)
                {
                    foreach (Obergruppe og in ogList)
                    {
                        og.Leistungsbuch = project.Hauptgruppen.First(hg => hg == og.HauptgruppeParent).LeistungsbuchOnlyOldReadIn;
                    }
                }
                
                br.Close();
            }
            catch (Exception e)
            {
                Ae.OnErrorFile(ogPath, ErrorType.Fatal, e.Message);
            }
            return ogList;
        }

        public string ReadSchlusstextFile(LvProjectData project, string vorlagenPath)
        {
            string filePath;
            // The project's own .ATS file takes precedence over ATEXT.EKL in the template folder;
            // with neither, the result is an empty string.
            if (File.Exists(Path.ChangeExtension(project.ProjektFilePath, ".ATS")))
            {
                filePath = Path.ChangeExtension(project.ProjektFilePath, ".ATS");
            }
            else if (File.Exists(Path.Combine(vorlagenPath, "ATEXT.EKL")))
            {
                filePath = Path.Combine(vorlagenPath, "ATEXT.EKL");
            }
            else
            {
                return "";
            }
            String text = "";
            try
            {
                StreamReader sr = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read),
                                                    Encoding.GetEncoding(850));
                // Lines are joined without separators, and an empty line becomes a paragraph break
                // of two CR LF. At the end, each '#' becomes one CR LF. Example: lines "Abc",
                // empty and "Def#Ghi" give Abc, two line breaks, Def, one line break, Ghi. After
                // an error, the text read so far is returned with the same replacement.
                while (!sr.EndOfStream)
                {
                    String line = ConvertUtils.CleanInvalidXmlChars(sr.ReadLine());
                    if (line != null && line.Length == 0)
                        text += "\r\n\r\n"; // Zeilen stehen nur in den Dateien, wenn sie auch in der Schlusstext-Seite leer sind!
                    else
                    {
                        text += line;
                    }
                }
                sr.Close();

            }
            catch (Exception e)
            {
                Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
            }
            return text.Replace("#", "\r\n");
        }
       
        /// <summary>
        /// Returns the first two lines of the file. A missing line, a missing file or a read error
        /// leaves the respective output empty. Unlike the other text readers, these lines are not
        /// passed through CleanInvalidXmlChars.
        /// </summary>
        public void ReadHeaderFooterFile(string filePath, out string line1, out string line2)
        {
            line1 = "";
            line2 = "";
            
            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding(850)))
                {
                    if (!sr.EndOfStream)
                    {
                        line1 = sr.ReadLine();
                    }
                    if (!sr.EndOfStream)
                    {
                        line2 = sr.ReadLine();
                    }
                }
            }
            catch (Exception e)
            {
                Ae.OnErrorFile(filePath, ErrorType.Fatal, e.Message);
            }
        }

        /// <summary>
        /// Fuegt dem Lückentext der aktuellen Position eine Zeile hinzu
        /// </summary>
        /// <param name="line">Lückentext einer Zeile</param>
        /// <param name="lp">aktuelle Position</param>
        /// <param name="type">Positionslückentyp</param>
        /// <param name="filePath">.AT0-Dateiname</param>
        /// <param name="lineCounter">Zeilennummer</param>
        private void AddPositionsluecke(string line, LeistungsPosition lp, LueckenType type, string filePath, int lineCounter)
        {

            // Reads a gap line after its two-letter code: the first two characters are the gap
            // number, and the text starts at index 5. The key is the gap type name plus the
            // number, e.g. "Al3". Number 0 sets the keyword gap and replaces earlier keyword text.
            // A key equal to the previous line's appends the text with "<br />" to the last gap;
            // any other key creates a new gap. Example: AL03 "A", AL03 "B" and AB03 "C" give gap
            // Al 3 with "A<br />B" and a separate gap Ab 3.
            int count;
            // TryParse runs before the length check. A non-numeric number or a line shorter than 5
            // characters is reported and ignored.
            if (!Int32.TryParse(line.Substring(0, 2), out count) || line.Length < 5)
            {
				this.Ae.OnErrorFile(filePath, ErrorType.Warning, "{0}: Ungültige Lücke ({1})", lp.PrintPrefix(false, "Z"), lineCounter);
                return;
            }

            String lueckenkennung = type.ToString() + count;
            String luecketext = line.Substring(5).Trim();

            // Stichwortlücke wird gesondert behandelt
            if (count == 0)
            {
                lp.Stichwortluecke = luecketext;
            }
            else if (_lastLueckenkennung != lueckenkennung)
            {

                // Buchstabenlücken mit gleicher Nummer, aber anderem Typ müssen auch extra hinzugefügt werden
                
                Positionsluecke l = new Positionsluecke(type, count) {Text = luecketext};
                lp.Positionsluecken.Add(l);
            }
            else
            {

                // Texte v. Lücken mit gleicher Nummer und gleichem Typ als neue Zeile hinzufügen,statt Lücke neu anzulegen
                
                Positionsluecke letzte = lp.Positionsluecken.Last();
                letzte.Text = letzte.Text + "<br />" + luecketext;
            }
            // The key is updated for keyword lines too, so a keyword line between two lines of the
            // same gap starts a new gap for the second one.
            _lastLueckenkennung = lueckenkennung;
        }

        /// <summary>
        /// Einlesen der allgemeinen LB-Definitionen
        /// </summary>
        public SortedDictionary<string, Leistungsbuch> ReadGeneralLBdef(string filePath, string textePath)
        {
            // Reads 70-byte book records after a 70-byte header into a dictionary sorted by book
            // number. Each new number also reads its own NUMBER.LBDef file from textePath, which
            // overwrites several fields read here. A repeated number is reported, and the later
            // record is dropped. Any exception is reported as fatal, and the books read so far are
            // returned.
            SortedDictionary<string, Leistungsbuch> lbDict = new SortedDictionary<string, Leistungsbuch>();
            try
            {
                BinaryReader br = new BinaryReader(new FileStream(filePath, FileMode.Open, FileAccess.Read),
                                                    Encoding.GetEncoding(850));
                br.BaseStream.Seek(70, SeekOrigin.Begin);
                
                // The general record layout sums to exactly 70 bytes, so consecutive records stay
                // aligned without seeking.
                while (br.BaseStream.Position + 70 <= br.BaseStream.Length)
                {
                    Leistungsbuch lb = new Leistungsbuch(textePath);
                    ReadGeneralLbRecord(br, lb, true);

                    if (!lbDict.ContainsKey(lb.Nummer))
                    {
                        lbDict.Add(lb.Nummer, lb);
                        ReadSpecificLBdef(Path.Combine(textePath, lb.Nummer + ".LBDef"), lb);
                    }
                    else
                    {
                        Ae.OnErrorFile(filePath, ErrorType.Error, "LB-Nummer {0} ist mehrfach vorhanden!", lb.Nummer);
                    }
                }
                br.Close();
            }
            catch (Exception e)
            {
                Ae.OnErrorFile(filePath, ErrorType.Fatal, e.Message);
            }
            return lbDict;
        }

        /// <summary>
        /// Einlesen der allgemeinen LB-Definition für ein LB
        /// </summary>
        private static void ReadGeneralLbRecord(BinaryReader br, Leistungsbuch lb, bool general)
        {
            // Reads the book header either from a general record (general true) or from the start
            // of a .LBDef file. General layout: number 2, skip 3, designation 43, skip 2,
            // structure 7, skip 2, book code 2, date 6, publisher number 2 and order 1, 70 bytes
            // in all. Specific layout: number 2, designation 60, structure 7, book code 2, skip 2,
            // date 6, then an absolute seek to offset 88, where the detail blocks start. A read
            // returning nothing ends early and leaves the remaining fields untouched.
            Char[] buf = new Char[70];

            // Nummer (ID)
            if (br.Read(buf, 0, 2) == 0) 
                return;

            string nummer = ProcessFileBuffer(buf).ToUpper();
            lb.Nummer = nummer;

            // A numeric book number doubles as the version number: "07" gives 7, and a non-numeric
            // one such as "AB" gives 0.
            lb.Kenndaten.VersionsNummer = Int32.TryParse(nummer, out int i) ? i : 0;

            if(general)
            {
                br.BaseStream.Seek(3, SeekOrigin.Current);
            }

            // Bezeichnung
            if (br.Read(buf, 0, general ? 43 : 60) == 0) 
                return;
            lb.Kenndaten.Bezeichnung = ProcessFileBuffer(buf);

            if (general)
            {
                br.BaseStream.Seek(2, SeekOrigin.Current);
            }

            // Struktur
            if (br.Read(buf, 0, 7) == 0) 
                return;
            lb.Structure.Gliederung = ProcessFileBuffer(buf);

            if (general)
            {
                br.BaseStream.Seek(2, SeekOrigin.Current);
            }

            // Leistungsbuch-Kennung
            if (br.Read(buf, 0, 2) == 0) 
                return;
            lb.Kenndaten.LbKennung = ProcessFileBuffer(buf);
            
            if (!general)
            {
                br.BaseStream.Seek(2, SeekOrigin.Current);
            }
            
            // Datum
            if (br.Read(buf, 0, 6) == 0) 
                return;
            string datum = ProcessFileBuffer(buf);
            // The date field holds the year in four characters and the month in two; the day is
            // always 01. Any other length is replaced by zeros.
            if (datum.Length != 6)
                datum = "000000";

            lb.Kenndaten.VersionsDatum = new AvaDateTime(datum.Substring(0, 4), datum.Substring(4, 2), "01");

            if (general)
            {
                // Herausgebernummer
                if (br.Read(buf, 0, 2) == 0) 
                    return;

                // Reihenfolge
                if (br.Read(buf, 0, 1) == 0) 
                    return;
                // The publisher number before this field is read only to advance; the order
                // character is stored as Art.
                lb.Art = ProcessFileBuffer(buf);
            }
            else
            {
                br.BaseStream.Seek(88,SeekOrigin.Begin);
            }
        }

        /// <summary>
        /// Einlesen der LB-Definition für ein bestimmtes LB
        /// </summary>
        /// <param name="filePath"> Dateipfad für das die LB-Definition eingelesen werden soll</param>
        /// <param name="lb">zugehöriges Leistungsbuch</param>
        private void ReadSpecificLBdef(string filePath, Leistungsbuch lb)
        {
            // A missing .LBDef file marks the book as based on Norm.B2063, and nothing more is
            // read. An existing one marks A2063 and is read in a fixed sequence: the header
            // through ReadGeneralLbRecord, then four detail blocks for the main, preceding,
            // supplementary and supplementary preceding Kenndaten. The blocks carry no markers, so
            // this order must match the file. ReadLbRecord then overwrites the designation, book
            // code, version number and date that the header reads set.
            if (!File.Exists(filePath))
            {
                lb.BasedOnNorm = Norm.B2063;
                return;
            }

            lb.BasedOnNorm = Norm.A2063;

            try
            {
                BinaryReader br = new BinaryReader(new FileStream(filePath, FileMode.Open, FileAccess.Read),
                                                    Encoding.Default);
                ReadGeneralLbRecord(br, lb, false);
                ReadLbRecord(br, lb.Kenndaten);
                ReadLbRecord(br, lb.KenndatenLbPrecede);
                ReadLbRecord(br, lb.KenndatenErgaenzungsLb);
                ReadLbRecord(br, lb.KenndatenErgaenzungsLbPrecede);
                br.Close();
            }
            catch (Exception e)
            {
                Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
            }
        }

        /// <summary>
        /// Einlesen der LB-Daten für eine spezielle LB-Kennung
        /// </summary>
        private static void ReadLbRecord(BinaryReader br, LeistungsbuchKenndaten lbDef)
        {
			// Reads one detail block: a 60-character designation, the publisher firm and person,
			// and a 10-character book code. Then come the version number as Int32 and day, month
			// and year as Int16, followed by one unused Int16. It ends with a 256-character
			// download URL and a 60-character partial-edition designation. Fresh contact objects
			// replace any publisher set before.
			lbDef.HerausgeberPerson = new ContactInfoPerson();
			lbDef.HerausgeberFirma = new ContactInfoFirma();
            Char[] buf;

            // Bezeichnung
            buf = br.ReadChars(60);
            lbDef.Bezeichnung = ProcessFileBuffer(buf).Trim();

            // Herausgeber
            ReadContact(br, lbDef.HerausgeberFirma, lbDef.HerausgeberPerson);

            // LB-Kennung
            buf = br.ReadChars(10);
            lbDef.LbKennung = ProcessFileBuffer(buf).Trim();

            // Versionsnummer
            lbDef.VersionsNummer = br.ReadInt32();

            // Versionsdatum
            int tag = br.ReadInt16();
            int monat = br.ReadInt16();
            int jahr = br.ReadInt16();
            br.ReadInt16();

            lbDef.VersionsDatum = new AvaDateTime(jahr, monat, tag, 0, 0, 0);

            // Download-URL
            buf = br.ReadChars(256);
            lbDef.DownloadUrl = ProcessFileBuffer(buf);

            // Bezeichnung Teilausgabe
            buf = br.ReadChars(60);
            lbDef.BezTeilausgabe = ProcessFileBuffer(buf);
        }

        /// <summary>
        /// Firm block: a flag byte, a 60-character name and an address. Person block: a flag byte,
        /// last and first name of 60 characters each, and an address. The flag bytes are read only
        /// to advance.
        /// </summary>
        private static void ReadContact(BinaryReader br, ContactInfoFirma kiF, ContactInfoPerson kiP)
        {
            // Firma
            br.ReadBoolean();
            char[] buf = br.ReadChars(60);
            kiF.FirmenName = ProcessFileBuffer(buf);
            ReadCommunication(br, kiF.Adressdaten);

            // Person
            br.ReadBoolean();
            buf = br.ReadChars(60);
            kiP.Nachname = ProcessFileBuffer(buf);
            buf = br.ReadChars(60);
            kiP.Vorname = ProcessFileBuffer(buf);
            ReadCommunication(br, kiP.Adressdaten);
        }

        /// <summary>
        /// Address block after a flag byte: street 60, city 60, postal code 10, country 3, phone
        /// 30, fax 30, e-mail 80, web site 256 and extra info 80 characters. Each field has its NUL
        /// characters removed and is trimmed.
        /// </summary>
        private static void ReadCommunication(BinaryReader br, Address kip)
        {
            br.ReadBoolean();
            char[] buf = br.ReadChars(60);
            kip.Strasse = ProcessFileBuffer(buf);
            buf = br.ReadChars(60);
            kip.Ort = ProcessFileBuffer(buf);
            buf = br.ReadChars(10);
            kip.Postleitzahl = ProcessFileBuffer(buf);
            buf = br.ReadChars(3);
            kip.Land = ProcessFileBuffer(buf);
            buf = br.ReadChars(30);
            kip.TelefonNummer = ProcessFileBuffer(buf);
            buf = br.ReadChars(30);
            kip.FaxNummer = ProcessFileBuffer(buf);
            buf = br.ReadChars(80);
            kip.EmailAdresse = ProcessFileBuffer(buf);
            buf = br.ReadChars(256);
            kip.WebsiteAdresse = ProcessFileBuffer(buf);
            buf = br.ReadChars(80);
            kip.Zusatzinfo = ProcessFileBuffer(buf);
        }

        /// <summary>
        /// Einlesen der Projektinfo für ein LV
        /// </summary>
        public void ReadProjektInfo(string filePath, ProjektInfoB2063 proInfoOld, LvKenndaten proInfo)
        {
            // Reads the binary project-info file. It skips 2 bytes, then reads the site
            // description of 5 lines, a 20-character order designation, the client in 4 lines and
            // the planner in 5 lines of 43 characters each. Last come the price-basis,
            // offer-deadline and processing-state dates, 14 bytes each. The text goes into
            // proInfoOld and the dates into proInfo.
            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                using (BinaryReader br = new BinaryReader(fs, Encoding.Default))
                {
                    br.ReadByte();
                    br.ReadByte(); // Datei-Dummy

                    // Bauvorhaben
                    ReadProInfoItem(ref proInfoOld.Bauvorhaben, br, 5);
                    // Auftragsbezeichnung
                    proInfoOld.Auftragsbezeichnung = ReadProinfoString(br, 20);
                    // Auftraggeber
                    ReadProInfoItem(ref proInfoOld.Ausschreiber, br, 4);
                    // Planer
                    ReadProInfoItem(ref proInfoOld.Planer, br, 5);
                    // Stichtag
                    proInfo.PreisbasisDate = ReadAvaDateTimeBinaryReader(br);
                    // Abgabefrist
                    proInfo.AngebotsfristDate = ReadAvaDateTimeBinaryReader(br);

                    // A valid offer deadline makes the offer refer to that deadline; otherwise it
                    // refers to the price basis.
                    proInfo.Angebotsbezug = proInfo.AngebotsfristDate.IsValid() ? LvAngebotsbezug.Angebotsfrist : LvAngebotsbezug.Preisbasis;


                    // Bearbeitungsstand
                    proInfo.BearbeitungsstandDate = ReadAvaDateTimeBinaryReader(br);
                }                
            }
            catch (Exception e)
            {
                Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
            }
        }

        /// <summary>
        /// Appends to the existing value of item. The first 43-character entry is added as it is,
        /// even when empty, and each further non-empty entry follows after a CR LF. Example with
        /// entryCount 3 and entries "A", "" and "B": the result is "A", a line break, then "B".
        /// </summary>
        private static void ReadProInfoItem(ref String item, BinaryReader br, int entryCount)
        {
            item += ReadProinfoString(br, 43);
            for (int i = 1; i < entryCount; i++)
            {
                String str = ReadProinfoString(br, 43);
                if (!String.IsNullOrEmpty(str))
                    item += "\r\n" + str;
            }
        }
        
        /// <summary>
        /// Reads count characters one by one, drops NUL characters and trims the result. It always
        /// consumes count characters, so the caller stays on the fixed layout whatever the text
        /// length.
        /// </summary>
        private static string ReadProinfoString(BinaryReader br, int count)
        {
            String str = "";
            for (int i = 0; i < count; i++)
            {
                char c = br.ReadChar();
                if (c != 0)
                    str += c;
            }
            return str.Trim();
        }
		
		/// <summary>
		/// Reads every calculated-price file (*.PR) in the price folder that is not yet recorded as
		/// imported, then applies all tables collected in this run at once. With prtFilter, only
		/// files whose name minus its last four characters equals the filter, ignoring case, are
		/// read; "TAB0102.PR" gives "TAB". Returns true if at least one file was read. Errors are
		/// reported as fatal and rethrown.
		/// </summary>
		public bool LoadPreistabelleCalc(String prtFilter = null)
        {
            bool result = false;
            _importedPreistabellenCalc = new PreistabelleCollection();
            try
            {
                string[] list = Directory.GetFiles(Dc.ConfigSys.PathPrices, "*.PR");
                if (prtFilter != null)
                {
                    list = list.Where(p => 
                        Path.GetFileNameWithoutExtension(p).Length >4 && Path.GetFileNameWithoutExtension(p).Remove(Path.GetFileNameWithoutExtension(p).Length - 4).ToLower() == prtFilter.ToLower()).ToArray();
                }
                foreach (string file in list)
                {
                    if (!Dc.Prt.GetImportedPreisdateien().IsLoaded(file))
                    {
                        Ae.Report(0, "Lese kalkulierte Preise aus " + Path.GetFileName(file));
                        ReadPrFile(null, file);
                        result = true;
                    }
                }
                Dc.Prt.ApplyImportedPreistabellen(_importedPreistabellenCalc, Preistabelle.Type.KalkuliertePreise, Ae);
            }
            catch (Exception e)
            {
                Ae.OnErrorFile(Dc.ConfigSys.PathPrices, ErrorType.Fatal, e.Message);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Same flow as for calculated prices, for estimated-price files (*.PR1) and without a name
        /// filter.
        /// </summary>
        public bool LoadPreistabelleEst()
        {
            bool result = false;
            _importedPreistabellenEst = new PreistabelleCollection();
            try
            {
                foreach (string file in Directory.GetFiles(Dc.ConfigSys.PathPrices, "*.PR1"))
                {
                    if (!Dc.Prt.GetImportedPreisdateien().IsLoaded(file))
                    {
                        Ae.Report(0, "Lese Schätzpreise aus " + Path.GetFileName(file));                        
                        ReadPr1File(null, file);
                        result = true;
                    }
                }


                // wird auch bei ImportedPreisdatei.Count == 0 gebraucht, 
                // weil sonst keine Positionsverlinkung mehr auftritt
                // (siehe z.B. VDV-Import)
                Dc.Prt.ApplyImportedPreistabellen(_importedPreistabellenEst, Preistabelle.Type.Schaetzpreise, Ae);

            }
            catch (Exception e)
            {
                Ae.OnErrorFile(Dc.ConfigSys.PathPrices, ErrorType.Fatal, e.Message);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Reads the price files next to the project file under the extensions .PR, .anpr and .pr1,
        /// each only if present. Order matters: .PR and .anpr prices are added only for indexes
        /// without a project price yet. So a .PR price takes precedence over an .anpr price for the
        /// same index. The estimated-table collection is reset first.
        /// </summary>
        public void LoadLocalPreiss(LvProjectData project, string path)
        {
            _importedPreistabellenEst = new PreistabelleCollection();            

            string prPath = Path.ChangeExtension(path, ".PR");
            string anprPath = Path.ChangeExtension(path, ".anpr");
            string pr1Path = Path.ChangeExtension(path, ".pr1");

            if (File.Exists(prPath))
            {
                ReadPrFile(project, prPath);
            }

            if (File.Exists(anprPath))
            {
                ReadAnprFile(project, anprPath);
            }

            if (File.Exists(pr1Path))
            {
                ReadPr1File(project, pr1Path);
            }
        }

        
        /// <summary>
        /// Reads calculated prices in two modes. Without a project, the file is a global price
        /// table of 38-byte records: a 14-character index and three doubles for wage, material and
        /// equipment. The book comes from the file name, and prices go into a price table. With a
        /// project, 101-byte records add a 61-character leading field and use a 16-character index,
        /// and prices go to the project's bidder prices. In both modes, the first record-sized
        /// block is skipped as header.
        /// </summary>
        private void ReadPrFile(LvProjectData project, string filePath)
        {
            int recSize = 101;      // Global/allgemein
            int idLength = 16;      // Global/allgemein
            
            if (project == null)    // Kalkulationspreise (Massenspeicher)
            {
                recSize = 38;
                idLength = 14;
            }

            PreistabelleCalc preisTableCalc = null;
            String currLb = "";

            try
            {
                if (project == null)
                {
                    // The file name ends with a two-character book number and two more characters.
                    // "TAB0102.PR" gives book "01" and table name "TAB".
                    currLb = GetCurrentLbFromFileName(filePath, 2, 2).ToUpper();
                    string tableName = GetPreisTableNameFromFileName(filePath, 2, 2).ToUpper();
   
                    string existingConfigFilePath = Path.Combine(Dc.ConfigSys.PathPrices, tableName + ".preistabelle");
                    // When a .preistabelle config exists and the imported-files list reports this
                    // file as older than that config's last write time, the file is only recorded
                    // as imported and not read.
                    if (File.Exists(existingConfigFilePath) && Dc.Prt.GetImportedPreisdateien().IsOlderThanDate(
                        filePath, File.GetLastWriteTime(existingConfigFilePath)))
                    {
                        Dc.Prt.UpdateImportedFile(new ImportedFile(filePath));
                        return;
                    }

                    // Picks the table in this order: an existing one, loaded if needed; else one
                    // already created in this run; else a new one. Each is added to
                    // _importedPreistabellenCalc for the final apply.
                    preisTableCalc = Dc.Prt.GetPreistabelle(tableName, Preistabelle.Type.KalkuliertePreise, false) as PreistabelleCalc;

                    if (preisTableCalc != null && !preisTableCalc.IsLoaded)
                    {
                        Dc.Prt.LoadPreistabelle(preisTableCalc);
                    }
                    if (preisTableCalc == null && _importedPreistabellenCalc.Contains(tableName))
                    {
                        preisTableCalc = _importedPreistabellenCalc[tableName] as PreistabelleCalc;
                    }
                    else if (preisTableCalc == null)
                    {
                        preisTableCalc = new PreistabelleCalc(Dc.ConfigSys.PathPrices, tableName);
                        _importedPreistabellenCalc.Add(preisTableCalc);
                    }
                    else
                    {
                        _importedPreistabellenCalc.Add(preisTableCalc);
                    }
                }

                BinaryReader br = new BinaryReader(new FileStream(filePath,
                    FileMode.Open, FileAccess.Read), Encoding.GetEncoding(850));
                br.BaseStream.Seek(recSize, SeekOrigin.Begin); // Datei-Dummy

                while (br.BaseStream.Position + recSize <= br.BaseStream.Length)
                {
                    
                    if (project != null)
                    {
                        ProcessFileBuffer(br.ReadChars(61)); // File Dummy
                    }

                    // Eindeutige LB-Nummer + Texteindeutige Positionsnummer
                    string textIndex = ProcessFileBuffer(br.ReadChars(idLength));
                    if (project == null)
                    {
                        // Global indexes lack the book number, so the book from the file name is
                        // put in front, e.g. "01" followed by the index.
                        textIndex = currLb + textIndex;
                    }
                   

                    // Preisanteile:
					double lohn = br.ReadDouble();
					double material = br.ReadDouble();
                    double geraet = br.ReadDouble();

                    TextIndexClass ti = LogicItemLoad.GetTextIndexFromString(textIndex, project, Ae, false);
                    
                    // An unresolvable book means the file does not fit. Moving to the end of the
                    // stream ends the loop after this record, and the same happens when the book
                    // is not known globally.
                    if (ti.Leistungsbuch == null)
                    {
                        Ae.OnErrorFile(filePath, ErrorType.Error, "ungültige Preisdatei");
                        br.BaseStream.Position = br.BaseStream.Length; // quit loading all prices, no use anymore
                        continue;
                    }

                    if (LogicItemLoad.GetLeistungsbuch(ti.Leistungsbuch.Nummer, null, false) == null)
                    {
                        Ae.OnErrorFile(filePath, ErrorType.Warning, "Leistungsbuch {0} für Preise nicht gefunden", ti.Leistungsbuch.Nummer);
                        br.BaseStream.Position = br.BaseStream.Length; // quit loading all prices, no use anymore
                        continue;
                    }

                    // Calculationspreis
                    if (project == null)
                    {
                        KalkulierterPreis kp = new KalkulierterPreis(new PreisClass
                                (new Preisanteile
                                     {
                                         [Preisanteile.Index.Lohn] = lohn.DoubleToDecimal(),
                                         [Preisanteile.Index.Material] = material.DoubleToDecimal(),
                                         [Preisanteile.Index.Geraet] = geraet.DoubleToDecimal()
                                     },
                                 PreisanteileMode.ZweiPreisanteile),
                                 Dc.Ptm.GetPositionstext(null, ti, Ae, false));

                        // A price whose position text is not found is skipped; an empty price is
                        // reported but still stored.
                        if (kp.ParentPt == null)
                        {
							Ae.OnErrorFile(filePath, ErrorType.DebugWarning, "Preis für nicht vorhandene Position {0} gefunden", ti.TextIndex);
                            continue;
                        }
                        if (kp.IsEmpty())
                        {
							Ae.OnErrorFile(filePath, ErrorType.DebugWarning, "Preis leer {0}", textIndex);
                        }
                        
                        if (preisTableCalc != null)
                        {
                            // For a repeated index, the later record replaces the earlier price in
                            // the table.
                            if (preisTableCalc.PreisDictionary.Contains(kp.ParentPt.TextIndex))
                            {
								Ae.OnErrorFile(filePath, ErrorType.DebugWarning, "Vorhandener Preis überschrieben {0}", kp.ParentPt.TextIndex);
                                preisTableCalc.PreisDictionary[kp.ParentPt.TextIndex] = kp;
                            }
                            else
                            {
                                preisTableCalc.PreisDictionary.Add(kp);
                            }
                        }

                    }
                        // LV-Preis
                    else
                    {
                        // Preis dort einfügen, wo das LV die richtige Position hat,
                        // damit Lückentextänderungen von Systempositionen aufs LV angewendet werden
                        if (project.Positions.Contains(textIndex))
                        {

                            PositionPreis pp = new PositionPreis
                                (new Preisanteile
                                     {
                                         [Preisanteile.Index.Lohn] = lohn.DoubleToDecimal(),
                                         [Preisanteile.Index.Material] = material.DoubleToDecimal(),
                                         [Preisanteile.Index.Geraet] = geraet.DoubleToDecimal()
                                     },
                                 PreisanteileMode.ZweiPreisanteile,
                                 project.Positions[textIndex]);

                            // Added only if no project price exists for the index and the price is
                            // non-empty, so the first price for an index wins. The debug message
                            // covers both other cases.
                            if (!project.LocalBieter.ProjectPreise.Contains(textIndex) && !pp.IsEmpty())
                            {
                                project.LocalBieter.ProjectPreise.Add(pp);
                            }
                            else
                            {
								Ae.OnErrorFile(filePath, ErrorType.DebugWarning, "Projektpreis bereits vorhanden {0})", textIndex);
                            }
                        }
                    }
                }
                br.Close();
            }
            catch (Exception e)
            {
                Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
            }

            // Global files are recorded as imported even after an error while reading them.
            if (project == null)
            {
                Dc.Prt.UpdateImportedFile(new ImportedFile(filePath));
            }
        }

        /// <summary>
        /// Reads estimated prices. Global mode (no project): table name and book come from the file
        /// name. It has a 46-byte header and records of a 12-character index, 2 skipped bytes and
        /// four doubles. Project mode: a 109-byte header, then records of a 61-character project
        /// number naming the table, a 14-character index, 2 skipped bytes and four doubles. In each
        /// mode the header is the size of one record.
        /// </summary>
        private void ReadPr1File(LvProjectData project, string filePath)
        {
            int posIndexLength = 14;    // 'Norm'-spezifische Breite 
            int ignoredPrices = 0;

            try
            {
                PreistabelleEst preisTable = null;

                BinaryReader br;
                if (project == null)
                {
                    string tableName = GetPreisTableNameFromFileName(filePath, 2, 2);

                    string existingConfigFilePath = Path.Combine(Dc.ConfigSys.PathPrices, tableName + ".schaetzpreise");
                    if (File.Exists(existingConfigFilePath) && Dc.Prt.GetImportedPreisdateien().IsOlderThanDate(
                        filePath, File.GetLastWriteTime(existingConfigFilePath)))
                    {
                        Dc.Prt.UpdateImportedFile(new ImportedFile(filePath));
                        return;
                    }

                    preisTable = GetPreistabelleEst(tableName);
                    posIndexLength = 12 + 2;
                }
                br = new BinaryReader(new FileStream(filePath, FileMode.Open, FileAccess.Read), Encoding.GetEncoding(850));

                br.BaseStream.Seek(project == null ? 46 : 109, SeekOrigin.Begin); // Datei-Dummy

                while (br.BaseStream.Position < br.BaseStream.Length)
                {
                    if (project != null)
                    {
                        string tableName = ProcessFileBuffer(br.ReadChars(61)); // Projektnummer
                        preisTable = GetPreistabelleEst(tableName);
                    }
                    
                    if (preisTable == null)
                    {
                        continue;
                    }

                    string lbIndex = project == null ? 
                        GetCurrentLbFromFileName(filePath, 2, 2) + ProcessFileBuffer(br.ReadChars(posIndexLength-2)) : 
                        ProcessFileBuffer(br.ReadChars(posIndexLength)); // LB + Texteindeutige Position

                    br.BaseStream.Seek(2, SeekOrigin.Current); // Projektversion

                    // altes format hatte kein m2 wie m3 (raumbuch)
                    double oldzEP = br.ReadDouble(); // Zeitwert Einheitspreis
                    double lPreis = br.ReadDouble(); // Lohnpreis
                    double preisStreuungOld = br.ReadDouble(); // Preisstreuung
                    double gPreis = br.ReadDouble(); // Gesamtpreis
                   

                    // A "#n" multi-position suffix is dropped, so the price lands on the base
                    // position; a warning names both numbers.
                    lbIndex = HandleOldMultiposition(lbIndex, out int ctrId);

                    TextIndexClass ti = LogicItemLoad.GetTextIndexFromString(lbIndex, project, Ae, false);

                    if (ctrId != 0)
                    {
                        Ae.OnErrorFile(filePath, ErrorType.Warning, 
                            "Preis von Position {0} wurde auf {1} übertragen",
                            ti.PrintPosNumber(false, "Z")+"#"+ctrId, 
                            ti.PrintPosNumber(false, "Z"));
                    }

                    // In global mode, an unknown book stops the file by moving to its end. Both
                    // modes report the first two characters of the index as the book and go on.
                    if (ti.Leistungsbuch == null)
                    {
                        if (project == null)
                        {
                            Ae.OnErrorFile(filePath, ErrorType.Error, "Ungültige Schätzpreisdatei");
                            br.BaseStream.Position = br.BaseStream.Length; // quit loading all prices, no use anymore
                        }
                        Ae.OnErrorFile(filePath, ErrorType.Error, "Ungültiges Leistungsbuch {0}", lbIndex.Length > 2 ? lbIndex.Remove(2) : lbIndex);
                        continue;
                    }
                  

                    Positionstext positionstext = Dc.Ptm.GetPositionstext(project, ti, Ae, false);
                  
                    // A missing position text is an error for global files and a debug warning for
                    // project files. Such prices are counted and summarised once at the end.
                    if (positionstext == null)
                    {
                        Ae.OnErrorFile(filePath, project == null ? ErrorType.Error : ErrorType.DebugWarning, "Schätzpreis für nicht vorhandene Position {0} gefunden", lbIndex);
                        ignoredPrices++;
                        continue;
                    }
                   
                    SchaetzDatenPreisVorlage sPreis = new SchaetzDatenPreisVorlage(positionstext);
                    PreisClass preis = new PreisClass();

                    preis.SetPreisanteil((int)Preisanteile.Index.Material, lPreis.DoubleToDecimal());
                    var idx = new PreisIndex {[(int)Preisanteile.Index.Lohn] = oldzEP.DoubleToDecimal()};
                    sPreis.History.InitFromOld(gPreis.DoubleToDecimal(), preis, idx);
                    sPreis.PreisStreuungOld = preisStreuungOld.DoubleToDecimal();
                    
                    // In project mode, one project estimate is made for each LV position whose
                    // TextIndex matches. In global mode, the estimate goes into the table.
                    if (project != null)
                    {
                        var foundInProjectPos = from pos in project.Positions where pos.TextIndex == sPreis.Index select pos;
                        foreach (Position p in foundInProjectPos)
                        {
                            SchaetzDatenPreisProjekt pProj = new SchaetzDatenPreisProjekt(sPreis, p);
                            PutCurrentPreisInCollection(project.ProjektSchaetzpreise, pProj, filePath);
                        }
                    }
                    else
                    {
                        PutCurrentPreisInCollection(preisTable.PreisDictionary, sPreis, filePath);
                    }
                }
                br.Close();

                if(ignoredPrices > 0)
                {
                    Ae.OnErrorFile(filePath, ErrorType.DebugWarning, "{0} Preise für ungültige Positionen ignoriert", ignoredPrices);
                }
            }
            catch (Exception e)
            {
                Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
            }
            // Every file is recorded as imported, in both modes and even after an error.
            Dc.Prt.UpdateImportedFile(new ImportedFile(filePath));
        }

        private void PutCurrentPreisInCollection(SchaetzDatenPreisCollection sdpCol, SchaetzDatenPreis sPreis, string filePath)
        {
            // The first estimate for an index wins; later ones only produce a warning. This
            // differs from global calculated prices, where the later one replaces the earlier.
            if (sdpCol.Contains(sPreis.Index))
            {
                Ae.OnErrorFile(filePath, ErrorType.Warning, "Schätzpreis {0} bereits vorhanden", sPreis.Index);
            }
            else
            {
                sdpCol.Add(sPreis);
            }
        }
        private PreistabelleEst GetPreistabelleEst(string tableName)
        {
            // Same lookup order as for calculated tables: an existing table, loaded if needed;
            // else one created earlier in this run; else a new one. The result is added to
            // _importedPreistabellenEst so the later apply sees it.
            PreistabelleEst preisTable = Dc.Prt.GetPreistabelle(tableName, Preistabelle.Type.Schaetzpreise, false) as PreistabelleEst;

            if (preisTable != null && !preisTable.IsLoaded)
            {
                Dc.Prt.LoadPreistabelle(preisTable);
            }
            if (preisTable == null && _importedPreistabellenEst.Contains(tableName))
            {
                preisTable = _importedPreistabellenEst[tableName] as PreistabelleEst;
            }
            else if (preisTable == null)
            {
                preisTable = new PreistabelleEst(Dc.ConfigSys.PathPrices, tableName);
                _importedPreistabellenEst.Add(preisTable);
            }
            else
            {
                _importedPreistabellenEst.Add(preisTable);
            }
            return preisTable;
        }

        private static string GetPreisTableNameFromFileName(string filePath, int lbLength, int lgLength)
        {
            // The table name is the file name without its last lbLength + lgLength characters,
            // upper-cased. "TAB0102" gives "TAB", "0102" gives an empty name, and a shorter name
            // also gives "".
            string fileName = Path.GetFileNameWithoutExtension(filePath);
            if (fileName != null && fileName.Length >= lbLength + lgLength)
            {
                return fileName.Substring(0, fileName.Length - lbLength - lgLength).ToUpper();
            }
            return "";
        }

        private static string GetCurrentLbFromFileName(string filePath, int lbLength, int lgLength)
        {
            // The book number is the lbLength characters before the last lgLength. "TAB0102" gives
            // "01"; a name shorter than both lengths together gives "".
            string fileName = Path.GetFileNameWithoutExtension(filePath);
            if (fileName != null && fileName.Length >= lbLength + lgLength)
            {
                return fileName.Substring(fileName.Length - lbLength - lgLength, lbLength);
            }
            return "";
        }




        /// <summary>
        /// Reads a price file into project prices. After a 43-byte header, each 43-byte record
        /// holds a 19-character position index and three doubles for wage, material and equipment.
        /// The index lacks the book number, which is inserted from the book of the matching upper
        /// group, or from the last selected book otherwise.
        /// </summary>
        private void ReadAnprFile(LvProjectData p, string filePath)
        {
            try
            {
                int ignoredPrices = 0;
                int ignoredEmptyPrices = 0;
                
                BinaryReader br = new BinaryReader(new FileStream(filePath, FileMode.Open, FileAccess.Read), Encoding.GetEncoding(850));
                br.BaseStream.Seek(43, SeekOrigin.Begin); // Datei-Dummy
                while (br.BaseStream.Position < br.BaseStream.Length - 1)
                {
                    // Positionsindex
                    string index = ProcessFileBuffer(br.ReadChars(19));
                    Leistungsbuch lb = LogicItemLoad.GetLeistungsbuch(p.LastSelectedLb, p, false);
                    string hgNummer = "";

                    // indexSegmentEnd grows by 2 when the project has groups and by 2 more when it
                    // has upper groups. It marks where the group part of the index ends.
                    int indexSegmentEnd = 0;

                    if (p.Hauptgruppen.Count > 0)
                    {
                        indexSegmentEnd += 2;
                        hgNummer = index.Substring(0, 2);
                    }
                    if (p.Obergruppen.Count > 0)
                    {
                        indexSegmentEnd += 2;
                        if (index.Length > indexSegmentEnd)
                        {
                            string ogNummer = index.Substring(indexSegmentEnd - 2, 2);
                            Obergruppe og = p.Obergruppen.GetObergruppeByNumber(ogNummer, p.Hauptgruppen.GetHauptgruppeByNumber(hgNummer));
                            if (og != null)
                            {
                                lb = og.Leistungsbuch;
                            }

                        }
                    }

                    // Position: TextIndex
                    if (index.Length > indexSegmentEnd+2 && lb != null)
                    {
                        index = index.Insert(indexSegmentEnd+2, ".");
                        index = index.Insert(indexSegmentEnd, lb.Nummer);
                    }

                    // Preisanteile
                    double lohn = br.ReadDouble();
                    double material = br.ReadDouble();
                    double geraet = br.ReadDouble();

                    // Preis nur speichern, wenn Position in LV vorhanden ist
					if (p.Positions.Contains(index) && EinheitClass.IsSet(p.Positions[index].Einheit) && !p.LocalBieter.ProjectPreise.Contains(index))
                    {

                        PositionPreis pp = new PositionPreis
                            (new Preisanteile
                                {
                                    [Preisanteile.Index.Lohn] = lohn.DoubleToDecimal(),
                                    [Preisanteile.Index.Material] = material.DoubleToDecimal(),
                                    [Preisanteile.Index.Geraet] = geraet.DoubleToDecimal()
                                },
                             PreisanteileMode.NichtGesetzt,
                             p.Positions[index]);

                        if (!pp.IsEmpty())
                        {
                            p.LocalBieter.ProjectPreise.Add(pp);
                        }
                        else
                        {
                            ignoredEmptyPrices++;
                        }
                    }
                    else
                    {
                        ignoredPrices++;
                    }
                }
                br.Close();

                if(ignoredEmptyPrices > 0)
                {
                    Ae.OnErrorFile(filePath, ErrorType.DebugWarning, "{0} leere Preise ignoriert", ignoredEmptyPrices);
                }
                if (ignoredPrices > 0)
                {
                    Ae.OnErrorFile(filePath, ErrorType.DebugWarning, "{0} Preise für Positionen ohne Einheit ignoriert", ignoredPrices);
                }
            }
            catch (Exception e)
            {
                Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
            }

        }

        /// <summary>
        /// Reads variant group names and assignment signs and builds the variant groups from them.
        /// After a 101-byte header come 26 group names, 25 of 94 characters and the last of 90,
        /// ending at offset 2541; sign records start at 2542. Each sign record has a 3-character
        /// sign, a 61-character designation, 26 variant characters (one per group) and 4 skipped
        /// characters. variantengruppen is replaced only after the whole file is read.
        /// </summary>
        public void ReadAsvz(string filePath, ref ZuordnungsZeichenCollection zzCol, ref VariantengruppeCollection variantengruppen)
        {
			String[] listVarGruppenNamen = new String[26];
            Dictionary<String, Char[]> zzVarDictionary = new Dictionary<String, Char[]>();

            try
            {
                BinaryReader br = new BinaryReader(new FileStream(filePath, FileMode.Open, FileAccess.Read),
                                                   Encoding.GetEncoding(850));
                br.BaseStream.Seek(101, SeekOrigin.Begin); // Datei-Dummy
                
                // VarGruppenNamen
                int varBezregel = 0;
                while (br.BaseStream.Position < br.BaseStream.Length)
                {
                    string varGruppenName;
                    // Reading stops after the 26th name; a short file leaves the later names null.
                    if (varBezregel < 25)
                    {
                        varGruppenName = ProcessFileBuffer(br.ReadChars(94));
                    }
                    else if (varBezregel == 25)
                    {
                        varGruppenName = ProcessFileBuffer(br.ReadChars(90));
                    }
                    else
                    {
                        break;
                    }
                    listVarGruppenNamen[varBezregel] = varGruppenName;
                    varBezregel++;
                }

                br.BaseStream.Position = 0;
                br.BaseStream.Seek(2542, SeekOrigin.Begin); // Datei-Dummy
                while (br.BaseStream.Position < br.BaseStream.Length)
                {
					ZuordnungsZeichen zz = new ZuordnungsZeichen();

                    char[] buf = br.ReadChars(3);
                    zz.Zeichen = ProcessFileBuffer(buf);

                    // An empty sign reads only its 3-byte field; the rest of that
                    // record is then read as the next sign. Empty slots at the end of the file are
                    // consumed three bytes at a time.
                    if (!String.IsNullOrEmpty(zz.Zeichen))
                    {
                        // A repeated sign is reported and its remaining 91 characters skipped, so
                        // the first variant row for it stays.
                        if (zzVarDictionary.ContainsKey(zz.Zeichen))
                        {
							Ae.OnErrorFile(filePath, ErrorType.Error, "Zuordnungszeichen {0} mehrfach vorhanden!", zz.Zeichen);
                            br.ReadChars(61 + 26 + 4);
                        }
                        else
                        {
                            // Zuordnungsvarianten mit ASVZ-Bezeichnungen einlesen
                            zzVarDictionary.Add(zz.Zeichen, new Char[26]);

                            buf = br.ReadChars(61);
                            zz.Bezeichnung = ProcessFileBuffer(buf);

                            zzVarDictionary[zz.Zeichen] = br.ReadChars(26); // Variante aendern 
                            br.ReadChars(4); // Termin Standard fuer alle Bereiche 

                            // zzCol may already hold signs; an existing one is not replaced, but
                            // its variant row from this file is still used.
                            if (!zzCol.Contains(zz.Zeichen))
                            {
                                zzCol.Add(zz);
                            }
                        }
                    }
                }
                br.Close();
				variantengruppen = SetVariantengruppen(zzCol, listVarGruppenNamen, zzVarDictionary);
            }
            catch (Exception e)
            {
                Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
            }
        }

		/// <summary>
		/// Builds one group per variant column, up to the last column in which any sign has a
		/// digit. Example: if one sign has digits in columns 1 and 3 and no sign has a digit
		/// further right, groups A to C are built. Each group maps every sign to its character in
		/// that column: NUL becomes "" and a too-short row gives "0". A group is kept only if some
		/// sign has a non-NUL character there. Every sign in zzCol needs a row in zzVarDictionary,
		/// or the lookup throws and ReadAsvz reports it.
		/// </summary>
		private static VariantengruppeCollection SetVariantengruppen(ZuordnungsZeichenCollection zzCol, String[] listVarGruppenNamen, Dictionary<String, Char[]> zzVarDictionary)
		{
			VariantengruppeCollection result = new VariantengruppeCollection();

			// get number of VarGroups
			int maxIndex = 0;
			foreach (ZuordnungsZeichen zz in zzCol) 
			{
				int i = 0;
				foreach(char c in zzVarDictionary[zz.Zeichen])
				{
					i++;
					if (Char.IsDigit(c) && maxIndex < i && i <= 26)
					{
						maxIndex = i;
					}
				}
			}

			for (int i = 0; i < maxIndex; i++) 
			{
				Variantengruppe vg = new Variantengruppe();
				vg.VarType = VarType.VarZusammenstellung;
				// create VarGroups
				bool isEmpty = true;
				foreach (ZuordnungsZeichen zz in zzCol) 
				{
					// The group number is the letter for the column: index 0 gives "A", 1 gives
					// "B".
					vg.Nummer = Convert.ToChar(i + 65).ToString();
					vg.Bezeichnung = listVarGruppenNamen[i];
					String val = "0";
					if (zzVarDictionary[zz.Zeichen].Length > i)
					{
						val = zzVarDictionary[zz.Zeichen][i].ToString();
						if (val == "\0")
						{
							val = "";
						}
						else
						{
							isEmpty = false;
						}
					}
					if (!vg.ZzVarDictionary.ContainsKey(zz.Zeichen))
					{
						vg.ZzVarDictionary.Add(zz.Zeichen, val);
					}
				}
				if (!isEmpty)
				{
					if (result.All(@var => @var.Nummer != vg.Nummer))
					{
						result.Add(vg);
					}
				}
			}
			return result;
		}

        /// <summary>
        /// Reads the cost-group definition list: 12 bytes skipped, then 12-byte records of a
        /// 9-character file name and a 3-character outline string. Each record becomes a
        /// KostengruppenFile in the same folder. A path without a directory part returns an empty
        /// list.
        /// </summary>
        public List<KostengruppenFile> ReadKgdef(string filePath)
        {
            List<KostengruppenFile> kgfList = new List<KostengruppenFile>();
            
            try
            {
                String kgdefVerzeichnis = Path.GetDirectoryName(filePath);
                if (String.IsNullOrEmpty(kgdefVerzeichnis))
                {
                    return kgfList;
                }

                BinaryReader br = new BinaryReader(new FileStream(filePath, FileMode.Open, FileAccess.Read),
                                                   Encoding.GetEncoding(850));
                
                br.ReadByte();
                br.BaseStream.Seek(11, SeekOrigin.Current); // Datei-Dummy

                while (br.BaseStream.Position + 12 <= br.BaseStream.Length)
                {
                    String dateiname = ProcessFileBuffer(br.ReadChars(9));
                    String kgString = ProcessFileBuffer(br.ReadChars(3));
                    KostengruppenFile kgf = new KostengruppenFile(kgdefVerzeichnis, dateiname,
                                                                  KostengruppenFile.GliederungStringToArray(kgString));
                    kgfList.Add(kgf);
                }
                br.Close();
            }
            catch (Exception e)
            {
                Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
            }
            return kgfList;
        }

        /// <summary>
        /// Each line longer than 6 characters gives a code from its first six characters and a text
        /// from the rest. Shorter lines are skipped, and for a repeated code the first text stays.
        /// </summary>
        public Dictionary<String, String> ReadKgFileContent(string filePath)
        {
            Dictionary<String, String> kgDict = new Dictionary<String, String>();
            
            try
            {
                StreamReader sr = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read),
                                                   Encoding.GetEncoding(850));
                while (!sr.EndOfStream)
                {
					String line = ConvertUtils.CleanInvalidXmlChars(sr.ReadLine());
                    if (line != null && line.Length > 6)
                    {
                        String kg = line.Substring(0, 6).Trim();
                        String text = line.Substring(6).Trim();

                        if (!kgDict.ContainsKey(kg))
                        {
                            kgDict.Add(kg, text);
                        }
                    }
                }
                sr.Close();
            }
            catch (Exception e)
            {
                Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
            }
            return kgDict;
        }
        
        /// <summary>
        /// Reads element definitions from a text file. An LB line starts a new element and closes
        /// the previous one, LT lines extend its description, and PO lines add positions with
        /// factor and unit. Lines shorter than two characters are skipped. The last element is
        /// inserted after the loop.
        /// </summary>
        public void ReadElemente(DataControl dc, string filePath, ElementCollection elemente)
        {
            try
            {
                var sr = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read),
                                                   Encoding.GetEncoding(850));

                string tempLine = "";
                Element e = null;
                while (!sr.EndOfStream)
                {
                    string line;
                    if (string.IsNullOrEmpty(tempLine))
                    {
                        line = ConvertUtils.CleanInvalidXmlChars(sr.ReadLine());
                    }
                    else
                    {
                        line = tempLine;
                        tempLine = "";
                    }

                    if (line == null || line.Length < 2) continue;

                    String cat = line.Substring(0, 2);
                    if (cat == "LB" && e != null)
                    {
                        InsertElement(e, elemente, filePath);
                        e = null;
                    }
                     
                    if (cat == "LB")
                    {
                        // LB line columns: name 2 to 14, description 20 to 61, quantity code at
                        // 84. Shorter lines keep what fits. Up to 15 characters give a name from
                        // column 2 to the end, up to 20 only the name, and up to 61 a description
                        // from column 20 to the end. A bare "LB" closes the previous element
                        // without starting a new one.
                        if (line.Length > 2)
                        {
                            e = new Element();
                            if (line.Length > 15)
                            {
                                e.Name = line.Substring(2, 13).Trim();
                                if (line.Length > 20)
                                {
                                          
                                    if(line.Length >= 62)
                                    {
                                        e.Beschreibung = new LargeString(line.Substring(20, 42).Trim());
                                        if(line.Length > 84)
                                        {
                                            bool ok;
                                            e.Grundwert = (Massencode)AvaEnumType.InitFromShortDisplay(Massencode.None, line.Substring(84, 1), out ok);
                                            if (!ok)
                                            {
                                                Ae.OnErrorFile(filePath, ErrorType.Warning, "Ungültiger Massencode {0} in Element", line.Substring(84, 1));
                                            }
                                        }
                                    }
									else
									{
										e.Beschreibung = new LargeString(line.Substring(20).Trim()); 
									}
                                }
                            }
                            else
                            {
                                e.Name = line.Substring(2).Trim();
                            }
                        }
                    }
                    else if (cat == "LT" && e != null)
                    {
                        // Continuation text starts at column 4; LT lines before any element are
                        // ignored.
                        e.Beschreibung += line.Substring(4).Trim();
                    }
                    else if (cat == "PO")
                    {
                        string index;
                        String faktorStr = "";
                        String einheit = "";
                        // PO line columns: index 2 to 15, factor 16 to 28, unit from 29. Shorter
                        // lines fill what fits and leave the rest empty.
                        if (line.Length >= 16)
                        {
                            index = line.Substring(2, 14).Trim();
                            if (line.Length >= 29)
                            {
                                faktorStr = line.Substring(16, 13).Trim();
                                if (line.Length > 29)
                                    einheit = line.Substring(29);
                            }
                            else
                            {
                                faktorStr = line.Substring(16);
                            }
                        }
                        else
                        {
                            index = line.Substring(2);
                        }

                        // An unparsable factor is reported, but the position is still created with
                        // the value returned.
                        decimal faktor = ConvertUtils.StringToDecimal(faktorStr, out bool ok);
                        if (!ok)
                        {
                            Ae.OnErrorFile(filePath, ErrorType.Warning, "Ungültiger Faktor in Element");
                        }
                        TextIndexClass ti = LogicItemLoad.GetTextIndexFromString(index, null, Ae, true);

                        Positionstext positionstextDb = dc.Ptm.GetPositionstextStamm(ti, Ae, false);
                        // When the master data lacks the text, a default text is built from the
                        // index.
                        ElementPosition ep = new ElementPosition(positionstextDb ?? LogicItemLoad.InitializeDefaultPt(ti), einheit, faktor);
                        // PO lines before the first element are parsed and then dropped. A
                        // repeated index in the same element is only reported.
                        if (e != null)
                        {
                            if (ep.ParentPt != null && !e.Positions.Contains(ep.Index))
                            {
                                e.Positions.Add(ep);
                            }
                            else
                            {
								Ae.OnErrorFile(filePath, ErrorType.DebugWarning, "Elementposition bereits vorhanden in Element {0}", e.Name);
                            }
                        }
                    }
                }
                if (e != null)
                {
                    InsertElement(e, elemente, filePath);
                }
                sr.Close();
            }
            catch (Exception e)
            {
                Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
            }           
        }

        /// <summary>
        /// Adds a copy of an element unless one with the same index already exists. Names starting
        /// with '*' are dropped silently, and elements without positions are dropped with a
        /// warning. An element without a book takes the book of its first position's text.
        /// </summary>
        private void InsertElement(Element e, ElementCollection elemente, String filePath)
        {
            if (e != null && !elemente.Contains(e.Index))
            {
                if (e.Name[0] != '*')
                {
                    // Elemente muessen Positionen haben!
                    if (e.Positions.Count == 0)
                    {
						Ae.OnErrorFile(filePath, ErrorType.Warning, "Element {0} hat keine Elementpositionen und wird ignoriert", e.Name);
                        return;
                    }
                    
                    Element newE = new Element(e);
                    // Elemente ohne LB-Nummer erhalten das Leistungsbuch ihrer ersten Position
                    if (newE.Leistungsbuch == null)
                    {
                        newE.Leistungsbuch = e.Positions.First().ParentPt.Leistungsbuch;
                    }

                    newE.IsLoaded = true;

                    elemente.Add(newE);
                }
            }
            else
            {
                Ae.OnErrorFile(filePath, ErrorType.Warning, "Element ungültig oder bereits vorhanden");
            }
        }

        /// <summary>
        /// Reads inserted elements. After a 150-byte header, each 150-byte record holds 11 skipped
        /// bytes, a 5-character group field (group 0 to 1, upper group 2 to 3) and a 15-character
        /// element name. Then come 2 skipped bytes, 11 doubles and 29 skipped characters. The first
        /// double is the factor; the other ten become the element's quantity ratios.
        /// </summary>
        public void ReadAte(LvProjectData project, String filePath, ElementCollection elementeDictionary, 
            InsertedElementCollection insertedElementList)
        {
            double[] massenanteil = new double[11];
            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open))
                using (BinaryReader br = new BinaryReader(fs, Encoding.GetEncoding(850)))
                {
                    br.BaseStream.Seek(150, 0);
                    
                    while (br.BaseStream.Position + 150 <= br.BaseStream.Length)
                    {
                        br.ReadInt16();
                        br.ReadInt16();
                        br.ReadInt32();
                        br.ReadChars(3);

                        char[] hg = br.ReadChars(5);

                        char[] name = br.ReadChars(15);
                        
                        // Datei-Dummy
                        br.ReadInt16();

                        for (int i = 0; i < 11; i++)
                        {
                            massenanteil[i] = br.ReadDouble();
                        }
                        
                        // Datei-Dummy
                        br.ReadChars(29);

                        // Elemente-Name auf richtige Länge abschneiden
                        string nameStr = WchartToString(name).Trim();


                        // Data      
                        if (elementeDictionary.Contains(nameStr))
                        {            
                            String hgNumber = "";
                            String ogNumber = "";
                            // Convert.ToDecimal throws for NaN or values outside the decimal
                            // range; the catch then ends the read.
                            decimal faktor = Convert.ToDecimal(massenanteil[0]);

                            double[] massenanteileR = new double[10];
                            for (int i = 1; i < 11; i++)
                            {
                                massenanteileR[i - 1] = massenanteil[i];
                            }

                            
                            // HG/OG
                            string hgAndOgNr = WchartToString(hg);
                            // A blank group field leaves both numbers empty, so the lookups run
                            // with "".
                            if (!string.IsNullOrEmpty(hgAndOgNr.Trim()))
                            {
                                hgNumber = hgAndOgNr.Substring(0, 2).Trim();
                                ogNumber = hgAndOgNr.Substring(2, 2).Trim();
                            }
                            Hauptgruppe hg_ = project.Hauptgruppen.GetHauptgruppeByNumber(hgNumber);
                            Obergruppe og_ = project.Obergruppen.GetObergruppeByNumber(ogNumber, hg_);
                            

                            // Massenanteile
                            elementeDictionary[nameStr].MRatios.FromArray(massenanteileR);
    
                            var eltgrp = new InsertedElement(elementeDictionary[nameStr], og_, faktor);

                            insertedElementList.Add(eltgrp);
                        }
                        else
                        {
                            Ae.OnErrorFile(filePath, ErrorType.Error, "Referenziertes Element {0} nicht vorhanden", nameStr);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
            }
        }

        /// <summary>
        /// Turns a fixed field into a string. NUL characters are dropped, and the buffer is zeroed
        /// in place so callers can reuse it for the next field. Then invalid XML characters are
        /// cleaned and the result trimmed. Example: 'A', NUL, 'B', ' ' gives "AB".
        /// </summary>
        private static String ProcessFileBuffer(Char[] buf)
        {
			String result = buf.Where(t => !t.Equals('\0')).Aggregate("", (current, t) => current + t);
			Array.Clear(buf, 0, buf.Length);
			result = ConvertUtils.CleanInvalidXmlChars(result);
			return result.Trim();
        }

        /// <summary>
        /// Drops NUL characters but, unlike ProcessFileBuffer, neither trims, cleans nor zeroes the
        /// buffer.
        /// </summary>
        private static String WchartToString(Char[] a)
        {
            StringBuilder sb = new StringBuilder();
            
            foreach (char c in a)
            {
                if (c != 0)
                    sb.Append(c);
            }
            
            return sb.ToString();
        }


        /// <summary>
        /// Reads a 14-byte date: an Int16 flag, then day, month and year as Int32 when the flag is
        /// 1. Otherwise the 12 bytes are skipped, and day, month and year stay 0.
        /// </summary>
        private static AvaDateTime ReadAvaDateTimeBinaryReader(BinaryReader br)
        {
            int y = 0, m = 0, d = 0;

            if (br.ReadInt16() == 1)
            {
                d = br.ReadInt32();
                m = br.ReadInt32();
                y = br.ReadInt32();
            }
            else
            {
                br.ReadBytes(12);
            }

            return new AvaDateTime(y, m, d, 0, 0, 0);
        }

        /// <summary>
        /// Reads a 6-byte date as day, month and year, each an Int16.
        /// </summary>
        private static AvaDateTime ReadAvaDateTimeBzStyle(BinaryReader br)
        {
            int d = br.ReadInt16();
            int m = br.ReadInt16();
            int y = br.ReadInt16();
            return new AvaDateTime(y, m, d, 0, 0, 0);
        }

        /// <summary>
        /// Holds one schedule record between reading it and applying it to a position in ReadAtz.
        /// </summary>
        private class AtzRecord
        {
            public string Num;
            public AvaDateTime StartDate;
            /// <summary>
            /// Duration in Days
            /// </summary>
            public int Duration;
        }
    }
}
