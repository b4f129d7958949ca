/*
 * Builds a fixed-width B2063 text export of an LV project in memory and then writes it to a file.
 * Run opens the file, resets the counters, and writes the records in a set order: header records 0
 * to 3, then the Leistungsbuch records A, B and C, then the totals W and X, then a placeholder Z
 * line, then every position, and finally the corrected Z line. Each record writer appends fields
 * through AddToCurrentLine or AddToCurrentLineFixedLength and then calls EndLine. EndLine pads the
 * line to 88 characters, appends CRLF and advances _lineCount. The shared buffer reaches the
 * stream only after every record has been built, followed by a single byte 26.
 */
using LanbeVio.Licensing;
using LanbeVio.AvaText;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using BieterLuecken = LanbeVio.DataTypes.Pos.Text.Luecke.Positionsluecke;
using LueckenType = LanbeVio.DataTypes.Pos.Text.Luecke.LueckenType;
using LvType = LanbeVio.FileOperations.Dtr.B2062.Def.LvType;
using PosArt = LanbeVio.DataTypes.Pos.Enums.PosArt;
using PosHerkunft = LanbeVio.DataTypes.Pos.Enums.PosHerkunft;
using PosTyp = LanbeVio.DataTypes.Pos.Enums.PosTyp;

namespace LanbeVio.FileOperations.Dtr.B2062
{
    /// <summary>
    /// Holds the export state that the record writers share. An instance does nothing until Run is
    /// called; the file stream is opened inside Run and is released by Dispose.
    /// </summary>
    public sealed class WriteB2063Lv : IDisposable
    {
        #region Private Member

        private readonly DataControl _dc;
        private readonly LvProjectData _project;
        private readonly ExportParamsLv _ep;
        /// <summary>
        /// Not readonly because Run sets it to null for LvType.Standard. Every price path then
        /// falls back to newly created empty price objects.
        /// </summary>
        private CalculatedLeistungsverzeichnisProjekt _clv;
        private readonly string _path;
        private readonly AvaError _ae;

        /// <summary>
        /// Keeps the exact text of the placeholder Z line, so that WriteDatasetZ(false) can find
        /// that line in _exportString and swap it for the line holding the final counts.
        /// </summary>
        private string _zLine;

        /// <summary>
        /// One format instance is used for every amount, quantity, discount and tax field, so all
        /// numbers in the file are formatted the same way.
        /// </summary>
        private readonly NumberFormatParams _nfpExport = NumberFormatParams.DefaultNoSeparatorExportParams();

        /// <summary>
        /// Set by Run. LvType.Standard blanks every price field, clears the price flag in S records
        /// and removes bidder gaps from positions.
        /// </summary>
        private LvType _selectedLvType;
        private FileStream _fs;
        private StreamWriter _sw;
        /// <summary>
        /// Maps each Leistungsbuch's internal number to the book itself. It is filled only during
        /// the A pass of WriteLbs, even for books whose A record is skipped. Because the keys are
        /// 0, 1, 2… in insertion order, a key equals its index, and WriteHg/WriteOg find a book's
        /// number with Keys[IndexOfValue(lb)].
        /// </summary>
        private readonly SortedList<int, Leistungsbuch> _dtrLbs = new SortedList<int, Leistungsbuch>();

        private StringBuilder _exportString;     //enthaelt die komplette Exportdatei
        private int _lineCount;                  //zaehlt die aktuelle Zeile
        private int _lineCharAmountCount;        //prueft die Zeilenlaenge
        private decimal _mengeTotal;             //gesamt Menge (fuer Zeile Z)

        /// <summary>
        /// Wenn eine Zusatzposition Folgepositionen hat, wird die Folgeposition nicht als Z-Position behandelt
        /// Folgepositionen erben daher den Positionstyp der Zusatzposition-
        /// </summary>
        private PosTyp _zusatzParent = PosTyp.Folgeposition;

        /// <summary>
        /// Parser
        /// </summary>
        private readonly ParseParams _parseParams;

        /// <summary>
        /// Only stores the references. Nothing is checked or written until Run.
        /// </summary>
        public WriteB2063Lv(DataControl dc, LvProjectData project, ExportParamsLv ep, CalculatedLeistungsverzeichnisProjekt clv, string path, AvaError ae)
        {
            _dc = dc;
            _project = project;
            _ep = ep;
            _clv = clv;
            _path = path;
            _ae = ae;

            // Created once with a generic reference item. The writers replace RefItem before each
            // text conversion so that conversion messages name the item being converted.
            _parseParams = new ParseParams(new IRefItem("LV-Export B2063"), _ae);
        }

        #endregion

        #region Public IDisposable Support

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Record 1 is optional. When a Planer is set, its name is split into 43-character lines
        /// and the 8-character date goes into the first line's extra field.
        /// </summary>
        private void WriteDataset1()
        {
            if (string.IsNullOrEmpty(_project.Kenndaten.B2063Data.Planer))
            {
                //dataset optional
                return;
            }
            
            string s = ForceStringLength(_project.Kenndaten.B2063Data.PlanerDate.ToDateString8(), 8);
            WriterHeader('1', _project.Kenndaten.B2063Data.Planer, s);
        }

        /// <summary>
        /// Record 2 is always written. Its extra field is 8 date characters, 10 bidder-number
        /// characters and 1 alternative-offer character, 19 in total, which fits the 26 characters
        /// WriterHeader allows.
        /// </summary>
        private void WriteDataset2()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(ForceStringLength(_project.Kenndaten.B2063Data.BieterDate.ToDateString8(), 8));
            sb.Append(ForceStringLength(_project.Kenndaten.B2063Data.BieterNummer, 10));
            sb.Append(ForceStringLength(_project.Kenndaten.B2063Data.Alternativangebot, 1));
            
            WriterHeader('2', _project.Kenndaten.B2063Data.Bieter, sb.ToString());
        }

        private void WriteDataset3()
        {
            WriterHeader('3', _project.Kenndaten.B2063Data.Bauvorhaben, _project.Kenndaten.B2063Data.Auftragsbezeichnung);
        }

        /// <summary>
        /// Gesamtsumme
        /// </summary>
        private void WriteDataSetW()
        {
            // Without calculated data, which is always the case for LvType.Standard, empty price
            // and discount objects keep the W record layout intact.
            if (_clv != null)
            {
                // The null group is passed the same way the position sums pass a list holding only
                // null.
                WriteSumPreisData('W', null, _clv.GetCalculatedZusammenstellung((ICalcGroup)null).AngebotspreisNetto, _clv.GetCalculatedZusammenstellung((ICalcGroup)null).TotalPreisEh, _clv.GetDiscount());
            }
            else
            {
                WriteSumPreisData('W', null, new ErgebnisPreis(), new ErgebnisPreis(), new Nachlass());
            }

        }

        /// <summary>
        /// Mehrwertsteuer
        /// </summary>
        private void WriteDatasetX()
        {
            // Record X uses a blank variant character. Without calculated data it works from a
            // newly created empty CalculatedZusammenstellung.
            WriteAngebotsPreis(' ', _clv != null ? _clv.GetCalculatedZusammenstellung((ICalcGroup)null) : new CalculatedZusammenstellung());
        }

        /// <summary>
        /// Leistungsverzeichnis am Schluss
        /// </summary>
        private void WriteDatasetZ(bool dummy)
        {
            // Layout: 12 blanks, 'Z', 6 blanks, the line count right-aligned in 12, 24 blanks, the
            // total quantity right-aligned in 12, which is 67 characters. _lineCount starts at 1
            // and each EndLine adds 1, so _lineCount - 1 is the number of completed lines. For
            // example, with 40 lines before the placeholder, the placeholder shows 40; if the file
            // ends with 200 lines, the final call shows 200.
            string newLine = GetWhitespaceString(12) + "Z" + GetWhitespaceString(6) +
              ForceStringLength((_lineCount - 1).ToString(), 12, false) + GetWhitespaceString(24) +
                             ForceStringLength(ConvertUtils.DecimalToString(_mengeTotal, _nfpExport, digits: 2), 12, false);

            if (_dc.AccessControl.ProgramMode is AccessControlClass.LizenzMode.Student or AccessControlClass.LizenzMode.Schule)
            {
                newLine += "0";
            }

            // Both calls start at a fresh line, where the counter is 0, so the text is padded to
            // the full 88 characters. The placeholder and the final line therefore have the same
            // length, and the replacement keeps every line at 88 characters.
            if (_lineCharAmountCount <= 88)
            {
                newLine += GetWhitespaceString(88 - newLine.Length);
            }

            if (dummy)
            {
                //Bei der ersten Iteration ist die Anzahl der Zeilen noch nicht bekannt
                //deshalb wird temporaerer _zLine geschrieben und nach der Iteration korrigiert
                _zLine = newLine;
                AddToCurrentLine(newLine);
                EndLine();
            }
            else
            {
                // Replace swaps every occurrence of the placeholder text in the buffer for the
                // final line.
                _exportString.Replace(_zLine, newLine);
            }
        }

        /// <summary>
        /// Writes an A record only if the book has supplementary (Ergaenzung) Kenndaten and at
        /// least one project position of Ergaenzung origin uses this book. The line is 72
        /// characters: 12 + 1 + 1 + 5 + 43 + 2 + 2 + 6.
        /// </summary>
        private void WriteADataSet(Leistungsbuch lb, int internalLbNumber)
        {
            if (lb.KenndatenErgaenzungsLb.IsEmpty() ||
                _project.Positions.All(pos => pos.Herkunft != PosHerkunft.Ergaenzung || pos.Leistungsbuch != lb))
            {
                return;
            }

            AddToCurrentLine(GetWhitespaceString(12));
            AddToCurrentLine('A');
            // The number field is one character wide, so an index of 10 or more is cut to its
            // first digit with a warning.
            AddToCurrentLineFixedLength(internalLbNumber.ToString("0"), 1);
            AddToCurrentLine(GetWhitespaceString(5));
            AddToCurrentLineFixedLength(lb.KenndatenErgaenzungsLb.Bezeichnung, 43);
            AddToCurrentLineFixedLength(lb.KenndatenErgaenzungsLb.LbKennung, 2);
            // The version number is right-aligned and, if cut, cut without a warning.
            AddToCurrentLineFixedLength(lb.KenndatenErgaenzungsLb.VersionsNummer.ToString("00"), 2, true, false);
            AddToCurrentLineFixedLength(lb.KenndatenErgaenzungsLb.VersionsDatum.ToDateString6(""), 6);
            EndLine();
        }

        /// <summary>
        /// Always writes one B record per used book. It ends with four one-digit structure lengths
        /// for the Ulg, UUlg, Grundposition and Folgeposition levels.
        /// </summary>
        private void WriteBDataSet(Leistungsbuch lb, int internalLbNumber)
        {
            AddToCurrentLine(GetWhitespaceString(12));
            AddToCurrentLine('B');
            // Unlike the A record, the number here is appended without a fixed width, so a
            // two-digit index widens the line instead of being cut.
            AddToCurrentLine(internalLbNumber.ToString("0"));
            AddToCurrentLine(GetWhitespaceString(5));
            AddToCurrentLineFixedLength(lb.Kenndaten.Bezeichnung, 43);
            AddToCurrentLineFixedLength(lb.Kenndaten.LbKennung, 2);
            AddToCurrentLineFixedLength(lb.Kenndaten.VersionsNummer.ToString("00"), 2, true, false);
            AddToCurrentLineFixedLength(lb.Kenndaten.VersionsDatum.ToDateString6(""), 6);
            AddToCurrentLineFixedLength(lb.Structure.GetStructureLength(PosTyp.Ulg).ToString("0"), 1);
            AddToCurrentLineFixedLength(lb.Structure.GetStructureLength(PosTyp.UUlg).ToString("0"), 1);
            AddToCurrentLineFixedLength(lb.Structure.GetStructureLength(PosTyp.Grundposition).ToString("0"), 1);
            AddToCurrentLineFixedLength(lb.Structure.GetStructureLength(PosTyp.Folgeposition).ToString("0"), 1);
            EndLine();
        }

        /// <summary>
        /// Writes the book's general provisions as C lines after converting them to B2063 text.
        /// Each 43-character portion gets a running three-digit number starting at 001. Nothing is
        /// written when the provisions are empty.
        /// </summary>
        private void WriteCDataSet(Leistungsbuch lb, int internalLbNumber)
        {
            if (string.IsNullOrEmpty(lb.LbBestimmungen))
            {
                return;
            }

            int i = 1;
            // Points conversion messages at this book's provisions.
            _parseParams.RefItem = new IRefItem("LB " + lb.Nummer + " - Allgemeine Bestimmungen");
            string lbBestimmungenB2063 = Global.InternalToB2063(lb.LbBestimmungen, _parseParams);
            foreach (string lbTextB2063Portion in ConvertUtils.SplitTextToLinePortions(lbBestimmungenB2063, 43))
            {
                AddToCurrentLine(GetWhitespaceString(12));
                AddToCurrentLine('C');
                AddToCurrentLine(internalLbNumber.ToString("0"));
                AddToCurrentLine(GetWhitespaceString(1));
                AddToCurrentLineFixedLength(i.ToString("000"), 3);
                AddToCurrentLine(GetWhitespaceString(1));
                AddToCurrentLineFixedLength(lbTextB2063Portion, 43);
                EndLine();

                i++;
            }
        }

        /// <summary>
        /// Runs three passes over the used books so that all A records come first, then all B
        /// records, then all C records. The internal number is the loop position in each pass, so a
        /// book keeps the same number in all three record types only if GetUsedLBs returns the
        /// books in the same order each time.
        /// </summary>
        private void WriteLbs()
        {
            //fuer jeden Durchgang (A,B,C Datensatz)
            for (int dataIteration = 0; dataIteration <= 2; dataIteration++)
            {
                //alle postionsverwendeten Lbs
                LeistungsbuchCollection lbs = _project.Positions.GetUsedLBs();

                int i = 0;
                foreach (Leistungsbuch lb in lbs)
                {
                    //A-Datensatz
                    if (dataIteration == 0)
                    {
                        // Adding a key that already exists would throw, so this relies on _dtrLbs
                        // being empty when the first pass starts.
                        _dtrLbs.Add(i, lb);
                        WriteADataSet(lb, i);
                    }
                    //B-Datensatz
                    else if (dataIteration == 1)
                    {
                        WriteBDataSet(lb, i);
                    }
                    //C-Datensatz
                    else if (dataIteration == 2)
                    {
                        WriteCDataSet(lb, i);
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Schreibt die Projektpositionen
        /// </summary>
        private void ProjectPositionenSwitcher()
        {
            int totalPositionCount = _project.Positions.Count;
            int i = 0;

            _ae.Report(30, "Datensätze schreiben");

            if (totalPositionCount == 0)
            {
                // The exception is caught in Run before the buffer is written, so the file
                // receives no records, only the trailing byte.
                throw new InvalidOperationException("Keine Projektpositionen vorhanden!");
            }

            foreach (Position position in _project.Positions)
            {
                //redundante Typueberpruefung. Alle Positionen sind LVPositionen, Parameter Project
                if (position is not LeistungsPosition lp)
                {
                    continue;
                }

                Positionstext pt = null;

                i++;
                // Progress is the integer percentage of positions processed, and zero values are
                // not reported. For example, with 250 positions, i = 2 gives 200 / 250 = 0 and
                // nothing is reported; i = 3 gives 1.
                if (totalPositionCount > 0 && (100*i) / totalPositionCount != 0 && (100*i) / totalPositionCount < 101)
                {
                    _ae.Report((100*i) / totalPositionCount, "");
                }

                // Only levels below Og need a position text. For Hg and Og, pt stays null.
                if (lp.Typ != PosTyp.Hg && lp.Typ != PosTyp.Og)
                {
                    pt = _dc.Ptm.GetPositionstext(_project, lp, _ae);
                }

                // Empty defaults are kept when there is no calculated data, so the V, U and T
                // records still get their layout.
                ErgebnisPreis pos = new ErgebnisPreis();
                ErgebnisPreis posParent = new ErgebnisPreis();
                Nachlass posparentDisc = new Nachlass();

                if (_clv != null)
                {
                    pos = _clv.GetSum(lp, new List<ICalcGroup>(1) { null });
                    posParent = _clv.GetSumEh(lp, new List<ICalcGroup>(1) { null });
                    posparentDisc = _clv.GetDiscount(lp);
                }

                //_selectedLvType ist LV mit/ohne Preise
                if (lp.Typ == PosTyp.Hg)
                {
                    WriteHg(lp);
                    WriteSumPreisData('V', lp, pos, posParent, posparentDisc);
                }
                else if (lp.Typ == PosTyp.Og)
                {
                    WriteOg(lp);
                    WriteSumPreisData('U', lp, pos, posParent, posparentDisc);
                }
                else if (lp.Typ == PosTyp.Lg)
                {
                    WritePositionHeadline(lp, 'F');
                    WritePositionContent(lp, 'G', pt);
                    WriteSumPreisData('T', lp, pos, posParent, posparentDisc);
                }
                else if (lp.Typ == PosTyp.Ulg)
                {
                    WritePositionHeadline(lp, 'H');
                    WritePositionContent(lp, 'I', pt);
                }
                else if (lp.Typ == PosTyp.UUlg)
                {
                    WritePositionHeadline(lp, 'J');
                    WritePositionContent(lp, 'K', pt);
                }
                else if (lp.Typ == PosTyp.Grundposition)
                {
                    WritePositionContent(lp, 'L', pt);
                }
                else if (lp.Typ == PosTyp.Folgeposition || lp.Typ ==  PosTyp.UngeteiltePosition)
                {
                    WritePositionHeadline(lp, 'N');
                    WritePositionContent(lp, 'O', pt);

                    // Gap numbers start at 1 and increase only for gaps that are actually written,
                    // so a skipped gap does not use up a number.
                    int amount = 1;
                    // The keyword gap line has a blank gap number and the portion number 001, and
                    // it comes before the numbered gaps.
                    if (pt?.GetContentObject(lp.ContentId).KurztextlueckeExists == true)
                    {
                        WriteStichwortluecke(lp);
                    }

                    //Wenn LV mit Preise ist bieters inputs fehlen
                    //Alle BieterLuecken löschen
                    var currentLuecken = _selectedLvType == LvType.Standard
                        ? LogicProject.RemoveBieterLuecken(lp.Positionsluecken).Cast<Positionsluecke>()
                        : lp.Positionsluecken;

                    // For a Zusatzposition, WritePositionContent passes the same gap list to the
                    // text conversion as ListLuecken, and Al gaps are not written here as separate
                    // Q lines.
                    foreach (BieterLuecken pl in currentLuecken)
                    {
                        if (lp.IsZusatzposition && pl.Typ == LueckenType.Al)
                        {
                            continue;
                        }

                        WriteLueckenangabe(lp, pl, amount);
                        amount++;
                    }

                    // An S record is written only when a unit is set. A position with no entry in
                    // the local bidder prices is passed as null, which WritePositionPreisData
                    // treats as an empty price.
                    if (EinheitClass.IsSet(lp.Einheit))
                    {
                        WritePositionPreisData(lp, _project.LocalBieter.ProjectPreise.Contains(lp.PosIndex) ? _project.LocalBieter.ProjectPreise[lp.PosIndex] : null);
                    }
                }
                else
                {
                    throw new ArgumentException($"Ungültiger Positionstyp {lp.Typ}");
                }
            }
        }

        /// <summary>
        /// Finds the book through the first Obergruppe whose parent is this Hauptgruppe. First
        /// throws if no such group exists. The number lookup requires WriteLbs to have filled
        /// _dtrLbs; an unknown book gives IndexOfValue -1, and Keys[-1] throws.
        /// </summary>
        private void WriteHg(LeistungsPosition lp)
        {
            Leistungsbuch lb = _project.Obergruppen.First(og => og.HauptgruppeParent == lp.Hauptgruppe).Leistungsbuch;
            WritePosLine(lp, 'D');
            AddToCurrentLine(_dtrLbs.Keys[_dtrLbs.IndexOfValue(lb)].ToString("0"));    //LB
            AddToCurrentLine(GetWhitespaceString(5));
            AddToCurrentLineFixedLength(lp.Hauptgruppe.Bezeichnung, 43, true, false);
            EndLine();
        }

        private void WriteOg(LeistungsPosition lp)
        {
            WritePosLine(lp, 'E');
            // The book number is written only when the project has no Hauptgruppen. Otherwise the
            // field is left blank.
            AddToCurrentLine(_project.Hauptgruppen.Count == 0 ? _dtrLbs.Keys[_dtrLbs.IndexOfValue(lp.Obergruppe.Leistungsbuch)].ToString("0") : " ");    //LB
            AddToCurrentLine(GetWhitespaceString(5));
            AddToCurrentLineFixedLength(lp.Obergruppe.Bezeichnung, 43, true, false);
            EndLine();
        }

        /// <summary>
        /// The headline is built from a 13-character prefix, 6 property characters, a 43-character
        /// keyword and the position data. For a Folgeposition or UngeteiltePosition, the position
        /// data adds 26 characters, which fills exactly 88. For Lg it adds 11, which gives 73. The
        /// '*' to '&amp;' replacement changes only the written keyword.
        /// </summary>
        private void WritePositionHeadline(LeistungsPosition lp, char satzart)
        {
            WritePosLine(lp, satzart);
            WritePosProperties(lp);
            AddToCurrentLineFixedLength(lp.Stichwort.Replace("*", "&"), 43, true, false); //Stichwort + Bemerkung
            WritePosData(lp);
            EndLine();
        }

        /// <summary>
        /// Writes the long text as numbered continuation lines: the 13-character prefix, 2 blanks,
        /// a three-digit portion number, a blank and the portion. Nothing is written when there is
        /// no text object or the long text is empty.
        /// </summary>
        private void WritePositionContent(LeistungsPosition lp, char satzart, Positionstext pt)
        {
            if (pt == null || string.IsNullOrEmpty(pt.GetLangtext(lp.ContentId)))
            {
                return;
            }

            int textPortionNumber = 1;
            _parseParams.RefItem = new IRefItem(lp);
            // Only a Zusatzposition hands its gaps to the conversion. For all other positions
            // ListLuecken is reset to null so that gaps from an earlier position are not reused.
            _parseParams.ListLuecken = lp.IsZusatzposition ? lp.Positionsluecken : null;

            foreach (string textPortion in ConvertUtils.SplitTextToLinePortions(Global.InternalToB2063(pt.GetLangtext(lp.ContentId), _parseParams), 43))
            {
                WritePosLine(lp, satzart);
                AddToCurrentLine(GetWhitespaceString(2));
                AddToCurrentLine(textPortionNumber.ToString("000"));
                AddToCurrentLine(GetWhitespaceString(1));
                // The portion is appended without a fixed width, so the line's length depends on
                // the portion length produced by SplitTextToLinePortions.
                AddToCurrentLine(textPortion);
                EndLine();
                textPortionNumber++;
            }
        }

        private void WriteStichwortluecke(LeistungsPosition lp)
        {
            WritePosLine(lp, 'Q');
            AddToCurrentLine(GetWhitespaceString(2));
            AddToCurrentLine("001");
            AddToCurrentLine(GetWhitespaceString(1));
            // The keyword gap text is appended without a width limit. If the text is too long,
            // EndLine throws when the line passes 88 characters.
            AddToCurrentLine(lp.Stichwortluecke);
            EndLine();
        }

        /// <summary>
        /// An Al gap is wrapped in a paragraph, converted, and written as Q lines. Each line
        /// carries the two-digit gap number and a three-digit portion number. A Bl gap becomes a
        /// single R line: its CRLFs are removed and it is cut to 43 characters with a warning. Gaps
        /// of any other type write nothing.
        /// </summary>
        private void WriteLueckenangabe(LeistungsPosition lp, BieterLuecken pl, int currentLuecke)
        {
            if (pl.Typ == LueckenType.Al)
            {
                _parseParams.RefItem = new IRefItem(lp);
                List<string> textPortions = ConvertUtils.SplitTextToLinePortions(Global.InternalToB2063("<p>" + pl.Text + "</p>", _parseParams),43);

                int textPortionNumber = 1;
                foreach (string textPortion in textPortions)
                {
                    WritePosLine(lp, 'Q');
                    AddToCurrentLine(currentLuecke.ToString("00"));
                    AddToCurrentLine(textPortionNumber.ToString("000"));
                    AddToCurrentLine(GetWhitespaceString(1));
                    AddToCurrentLineFixedLength(textPortion, 43);
                    EndLine();
                    textPortionNumber++;
                }
            }
            else if(pl.Typ == LueckenType.Bl)
            {
                _parseParams.RefItem = new IRefItem(lp);
                string textPortion = Global.InternalToB2063("<p>" + pl.Text + "</p>", _parseParams);
                WritePosLine(lp, 'R');
                AddToCurrentLine(currentLuecke.ToString("00"));
                AddToCurrentLine(GetWhitespaceString(3));
                AddToCurrentLine(GetWhitespaceString(1));
                AddToCurrentLineFixedLength(textPortion.Replace("\r\n", ""), 43);
                EndLine();
            }
        }

        /// <summary>
        /// Every position record starts with the same 13 characters: the B2063 position index
        /// fitted to 12 characters, followed by the record letter.
        /// </summary>
        private void WritePosLine(LeistungsPosition lp, char satzart)
        {
            AddToCurrentLineFixedLength(lp.PosIndexB2063, 12);
            AddToCurrentLine(satzart);
        }

        /// <summary>
        /// Writes 6 characters in all cases. For Folgeposition and UngeteiltePosition these are the
        /// Art flag (W, E or blank), the variant, a 2-character Zuordnungszeichen, the 'W' flag for
        /// a wesentliche position and the origin character; other types get 5 blanks and the origin
        /// character. The variant and Zuordnungszeichen are not cut, so longer values push the line
        /// past 88, and EndLine throws.
        /// </summary>
        private void WritePosProperties(LeistungsPosition lp)
        {
            if (lp.Typ == PosTyp.UngeteiltePosition || lp.Typ == PosTyp.Folgeposition)
            {
                if (lp.Art == PosArt.Wahlposition)
                {
                    AddToCurrentLine('W');
                }
                else if (lp.Art == PosArt.Eventualposition)
                {
                    AddToCurrentLine('E');
                }
                else
                {
                    AddToCurrentLine(' ');
                }

                AddToCurrentLine(!string.IsNullOrWhiteSpace(lp.Variante) ? lp.Variante : " ");
                AddToCurrentLine(!string.IsNullOrEmpty(lp.Zuordnungszeichen) ? lp.Zuordnungszeichen : GetWhitespaceString(2));
                AddToCurrentLine(lp.IsWesentlichePosition ? 'W' : ' ');
            }
            else
            {
                AddToCurrentLine(GetWhitespaceString(5));
            }

            // GetHerkunftszeichen can change _zusatzParent, so the origin characters depend on the
            // order in which the positions are written.
            AddToCurrentLine(GetHerkunftszeichen(lp));
        }

        /// <summary>
        /// For Lg this adds 2 blanks, a 2-digit version number, a 6-character version date and a
        /// blank, taken from the supplementary Kenndaten when the position's origin is Ergaenzung.
        /// For Folgeposition and UngeteiltePosition it adds 26 characters: quantity, unit and
        /// flags, or all blanks when no unit is set.
        /// </summary>
        private void WritePosData(LeistungsPosition lp)
        {
            if (lp.Typ == PosTyp.Lg)
            {
                AddToCurrentLine(GetWhitespaceString(2));

                if (lp.Herkunft == PosHerkunft.Ergaenzung)
                {
                    AddToCurrentLineFixedLength(lp.Leistungsbuch.KenndatenErgaenzungsLb.VersionsNummer.ToString("00"), 2, true, false);
                    AddToCurrentLineFixedLength(lp.Leistungsbuch.KenndatenErgaenzungsLb.VersionsDatum.ToDateString6(""), 6);
                }
                else
                {
                    AddToCurrentLineFixedLength(lp.Leistungsbuch.Kenndaten.VersionsNummer.ToString("00"), 2, true, false);
                    AddToCurrentLineFixedLength(lp.Leistungsbuch.Kenndaten.VersionsDatum.ToDateString6(""), 6);
                }

                AddToCurrentLine(' ');
            }

            if (lp.Typ == PosTyp.UngeteiltePosition || lp.Typ == PosTyp.Folgeposition)
            {
                if (EinheitClass.IsSet(lp.Einheit))
                {
                    //Menge
                    decimal m = lp.GetSum(_ep.Mro, _project.CurrentVariantengruppe);
                    // The quantity is right-aligned in 11 characters. A longer value is cut with a
                    // warning.
                    AddToCurrentLineFixedLength(ConvertUtils.DecimalToString(m, _nfpExport, digits: 2), 11, false);

                    //Gesamtmenge berechnen
                    _mengeTotal += m;

                    AddToCurrentLineFixedLength(EinheitClass.ToString(lp.Einheit, Norm.B2063), 2);
                    AddToCurrentLine(lp.IsRegiePosition ? 'R' : ' ');
                    AddToCurrentLine(lp.IsGarantiePosition ? 'G' : ' ');
                    AddToCurrentLine(GetWhitespaceString(8));
                    AddToCurrentLine(GetWhitespaceString(3));
                }
                else
                {
                    AddToCurrentLine(GetWhitespaceString(26));
                }
            }
        }

        private void WriteSumPreisStart(LeistungsPosition lp, char satzart)
        {
            if (satzart == 'W')
            {
                AddToCurrentLine(GetWhitespaceString(12));
                AddToCurrentLine('W');
            }
            else
            {
                WritePosLine(lp, satzart);
            }
        }

        /// <summary>
        /// The S record flag is a blank for LvType.Standard, with all prices replaced by an empty
        /// price. Otherwise the flag is 'N' for an empty price and 'J' for a set one. The line is
        /// 13 + 1 + 5 + 5 × 12 = 79 characters: parts 1 to 3 and the unit total for quantity 1,
        /// then the total for the position quantity.
        /// </summary>
        private void WritePositionPreisData(LeistungsPosition lp, PositionPreis preis)
        {
            if (preis == null)
            {
                preis = new PositionPreis();
            }

            WritePosLine(lp, 'S');

            if (_selectedLvType == LvType.Standard)
            {
                AddToCurrentLine(' ');
                preis = new PositionPreis();
            }
            else
            {
                AddToCurrentLine(preis.IsEmpty() ? 'N' : 'J');
            }

            AddToCurrentLine(GetWhitespaceString(5));
            WritePreis(1, preis, 1);
            WritePreis(2, preis, 1);
            WritePreis(3, preis, 1);
            WritePreis(0, preis, 1);

            // Only a Normalposition gets its total filled in. Wahl- and Eventualpositionen use an
            // empty price, so their last field comes from an empty price object.
            PositionPreis tmpPreis = (lp.Art == PosArt.Normalposition) ? preis : new PositionPreis();

            WritePreis(0, tmpPreis, lp.Menge.GetSum(lp.Einheit, _ep.Mro, _project.CurrentVariantengruppe));

            EndLine();
        }

        /// <summary>
        /// Schreibt Preise bezogen auf Gruppen.
        /// </summary>
        /// <param name="lp">Die Positionen, auf die die Preise zu beziehen sind</param>
        private void WriteSumPreisData(char satzArt, LeistungsPosition lp, ErgebnisPreis groupSum, PositionPreis groupSumEh, Nachlass groupDiscount)
        {
            //Zeile 1 (Gesamtpreis?)
            WriteSumPreisStart(lp, satzArt);
            AddToCurrentLine('1');  //Rabattart
            AddToCurrentLine(GetWhitespaceString(5));
            WritePreis(1, groupSum, 1);
            WritePreis(2, groupSum, 1);
            WritePreis(3, groupSum, 1);
            WritePreis(0, groupSumEh, 1);
            WritePreis(0, groupSum, 1);
            EndLine();

            //Zeile 2 - KA-Faktoren
            WriteSumPreisStart(lp, satzArt);

            AddToCurrentLine('2'); //Rabattart
            AddToCurrentLine(GetWhitespaceString(12));

            Preisanteile groupDiscountSum = groupDiscount.SummarizeNachlassToOneRelativeNachlass(groupSum);

            //bei Wahlpositionen (W) sind unterschiedliche Satzteile zu schreiben
            if (satzArt == 'W' || groupDiscountSum.GetEqualValueIfNotZero() == 0)
            {
                //RABPL1 - RABPL3, jeweils rechtsbuendig
                WriteDiscount(1, groupDiscount, groupSum);
                AddToCurrentLine(GetWhitespaceString(7));
                WriteDiscount(2, groupDiscount, groupSum);
                AddToCurrentLine(GetWhitespaceString(7));
                WriteDiscount(3, groupDiscount, groupSum);
            }
            else
            {
                //RABGESAMT, rechtsbuendig
                AddToCurrentLine(GetWhitespaceString(48));

                WriteDiscount(0, groupDiscount, groupSum);
            }

            //Nur bei Wahlpositionen (W) wird der abschliessende Preis geschrieben
            if (satzArt == 'W')
            {
                AddToCurrentLine(GetWhitespaceString(12));

                // Without discount entries, the closing field stays empty and EndLine pads the
                // line. With entries, 'B' is followed by an absolute amount and 'P' by a
                // percentage, depending on _ep.AbsoluteEndDiscount.
                if (groupDiscount.Entries.Count > 0)
                {
                    if(_ep.AbsoluteEndDiscount)
                    {
                        // Absoluter gesamt Rabatt
                        ErgebnisPreis totalEh = groupDiscount.GetErgebnisNachlass(groupSum, NachlassCalcMode.SummarizedConvertAbsolute);
                        AddToCurrentLine('B');
                        WritePreis(0, totalEh, 1, 11);
                    }
                    else
                    {
                        //Prozentualer gesamt Rabatt
                        AddToCurrentLine('P');
                        WriteDiscount(0, groupDiscount, groupSum, 11);
                    }
                }
            }

            EndLine();
        }

        /// <summary>
        /// Part 0 gives the total for the given quantity. Parts 1 to 3 give that share for quantity
        /// 1, but parts 2 and 3 stay blank when the export has no price shares. A null price also
        /// gives a blank field. The result is right-aligned in the field width, which is 12 by
        /// default.
        /// </summary>
        private void WritePreis(int preisanteilNr, PreisClass preis, decimal menge, int length = 12)
        {
            string s = "";
            if (preis != null)
            {
                if (preisanteilNr == 0)
                {
                    s = preis.GetGesamtpreisString(_nfpExport, menge, 2);
                }
                else
                {
                    if (_ep.Preisanteile != PreisanteileMode.KeinePreisanteile || preisanteilNr == 1)
                    {
                        s = preis.GetPreisanteilString(preisanteilNr, _nfpExport, 1, 2);
                    }
                }
            }

            AddToCurrentLineFixedLength(s, length, false);
        }

        /// <summary>
        /// The summarized relative discount is multiplied by 100 before formatting. Every '.' is
        /// then removed before the value is right-aligned in the field, which is 5 characters by
        /// default. For example, a value formatted as 12.50 is written as 1250.
        /// </summary>
        private void WriteDiscount(int preisanteilNr, Nachlass discount, ErgebnisPreis groupPreis, int length = 5)
        {
            string s = "";

            Preisanteile groupDiscountSum = discount.SummarizeNachlassToOneRelativeNachlass(groupPreis);

            // Part 0 is filled only when GetEqualValueIfNotZero returns something other than 0.
            // Otherwise part 0 stays blank, because the condition below excludes it.
            if (preisanteilNr == 0 && groupDiscountSum.GetEqualValueIfNotZero() != 0)
            {
                //Gesamtrabatt (kein Homogenerrabatt)
                s = ConvertUtils.DecimalToString(groupDiscountSum.GetEqualValueIfNotZero()  * 100, _nfpExport, digits: 2);
            }
            else
            {
                // A part column is filled only if the part number is within the configured count
                // (two or three). With no price shares, every part column stays blank.
                if ((preisanteilNr != 0 && preisanteilNr <= 2 && _ep.Preisanteile == PreisanteileMode.ZweiPreisanteile) ||
                     (preisanteilNr != 0 && preisanteilNr <= 3 && _ep.Preisanteile == PreisanteileMode.DreiPreisanteile))
                {
                    // A zero discount on a part leaves its column blank instead of writing a zero.
                    if (groupDiscountSum[preisanteilNr - 1] != 0)
                    {
                        //Rabatt Preisanteil (kein Homogenerrabatt)
                        s = ConvertUtils.DecimalToString(groupDiscountSum[preisanteilNr - 1] * 100, _nfpExport, digits: 2);
                    }
                }
            }

            s = s.Replace(".", "");
            AddToCurrentLineFixedLength(s, length, false);
        }

        /// <summary>
        /// Unlike discounts, the tax rate keeps its formatted separators. It is right-aligned in 5
        /// characters and cut with a warning if longer.
        /// </summary>
        private void WriteTax(decimal tax)
        {
            string taxString = ConvertUtils.DecimalToString(tax, _nfpExport, digits:2);
            AddToCurrentLineFixedLength(taxString, 5, false);
        }

        /// <summary>
        /// Line X is 79 characters: 19 characters of prefix and variant, two 12-character amounts,
        /// 7 blanks, the 5-character tax rate and two more 12-character amounts.
        /// </summary>
        private void WriteAngebotsPreis(char variante, CalculatedZusammenstellung cZusPreis)
        {
            //Zeile X
            AddToCurrentLine(GetWhitespaceString(12));
            AddToCurrentLine('X');
            AddToCurrentLine(GetWhitespaceString(1));
            AddToCurrentLine(variante);
            AddToCurrentLine(GetWhitespaceString(4));
            // The group discount and the end discount are added into one price, and its total is
            // written as a single amount.
            WritePreis(0, PreisClass.AddPreis(cZusPreis.TotalGroupDiscount, cZusPreis.EndDiscount), 1);   //RAB
            WritePreis(0, cZusPreis.TotalPreis, 1);           //RAB * Summe nach Gruppe
            AddToCurrentLine(GetWhitespaceString(7));
            // Only the first configured tax rate is written. An empty tax list makes the indexer
            // throw, which aborts the export.
            WriteTax(_dc.Config.Taxes[0].Value);     //MwStSatz
            WritePreis(0, cZusPreis.TotalTaxSum, 1);
            WritePreis(0, cZusPreis.AngebotspreisBrutto, 1);
            EndLine();
        }

        /// <summary>
        /// On the finalizer path Dispose(false) returns at once, so the finalizer never touches the
        /// streams.
        /// </summary>
        ~WriteB2063Lv()
        {
            Dispose(disposing: false);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The writer and the file stream are disposed only on an explicit Dispose. Either may
        /// still be null if Run was never called or stopped early.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            _fs?.Dispose();
            _sw?.Dispose();
        }

        /// <summary>
        /// Must be called once per instance and drives the whole export. The LvType must be set
        /// before any record is written, because clearing _clv for Standard makes every later price
        /// lookup use empty defaults.
        /// </summary>
        public void Run(LvType selectedLvType)
        {
            _selectedLvType = selectedLvType;
            if (_selectedLvType == LvType.Standard)
            {
                _clv = null;
            }

            _ae.Report(5, "Export gestartet - Norm: B2063.\r\n");

            InitializeVariables();

            // Because the check comes after InitializeVariables, the buffer is already reset when
            // an empty path ends the run. No file is created in that case.
            if (string.IsNullOrEmpty(_path))
            {
                _ae.OnError(_path, ErrorType.Fatal, "Datei Pfad ist leer");
                return;
            }

            _ae.Report(5, $"Datei: {_path}\r\n Projekt: {_project.Id}");

            try
            {
                // FileMode.Create replaces an existing file. If opening fails with an IOException,
                // a fatal error is reported and nothing more is written.
                _fs = new FileStream(_path, FileMode.Create, FileAccess.ReadWrite);
                _sw = new StreamWriter(_fs, Encoding.GetEncoding(437));
            }
            catch (IOException ie)
            {
                _ae.OnError(_path, ErrorType.Fatal, "IOException: {0}{1}{2}", ie.Message, Environment.NewLine, ie.StackTrace);
                return;
            }

            // The Z placeholder must come after every header, book and total record and before the
            // positions. Its line count covers the lines written before it, and the final call
            // overwrites it with counts that include the positions. If anything throws, the error
            // is reported with the current line number and the buffer is never written, but the
            // end marker is still written and the stream closed.
            try
            {
                //positionen abarbeiten
                WriteDataset0();
                WriteDataset1();
                WriteDataset2();
                WriteDataset3();
                WriteLbs();

                WriteDataSetW();
                WriteDatasetX();
                WriteDatasetZ(true);
                ProjectPositionenSwitcher();
                WriteDatasetZ(false);
                _sw.Write(_exportString);
            }
            catch (Exception e)
            {
                _ae.OnError(_path, ErrorType.Error, "Allgemeiner Fehler (Zeile {0}): {1}{2}{3}", _lineCount, e.Message, Environment.NewLine, e.StackTrace);
            }

            // The writer is flushed first so that the raw byte lands after all the encoded text in
            // the base stream.
            _sw.Flush();
            _sw.BaseStream.WriteByte(26); //EOF

            _sw.Close();
        }

        /// <summary>
        /// _lineCount starts at 1 so that it always holds the number of the line being built, which
        /// is the number used in cut warnings and error messages.
        /// </summary>
        private void InitializeVariables()
        {
            _exportString = new StringBuilder();
            _lineCount = 1;
            _lineCharAmountCount = 0;
            _mengeTotal = 0.0m;
        }

        /// <summary>
        /// The first-line extra field of record 0 is 8 + 8 + 1 + 1 + 8 = 26 characters, which fills
        /// the 26-character field exactly.
        /// </summary>
        private void WriteDataset0()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(ForceStringLength(_project.Kenndaten.AngebotsfristDate.ToDateString8(), 8));
            sb.Append(ForceStringLength(_project.Kenndaten.PreisbasisDate.ToDateString8(), 8));
            sb.Append(GetPreisanteilChar());
            sb.Append(GetLvFormChar());
            sb.Append(ForceStringLength(_project.Kenndaten.B2063Data.AusschreiberDate.ToDateString8(), 8));

            WriterHeader('0', _project.Kenndaten.B2063Data.Ausschreiber, sb.ToString());
        }

        /// <summary>
        /// The content is split into 43-character portions and written as lines numbered 001, 002,
        /// and so on. Each line is 12 + 1 + 2 + 3 + 1 + 43 = 62 characters, and the first line gets
        /// 26 more for the extra data, making 88. Empty content still produces one blank-text line,
        /// so the record is never missing.
        /// </summary>
        private void WriterHeader(char satzart, string content, string firstLineAdditionalInfo)
        {
            int textPortionNumber = 1;
            var lptitles = ConvertUtils.SplitTextToLinePortions(content, 43);

            if (lptitles.Count == 0)
            {
                lptitles.Add("");
            }

            foreach (string textPortion in lptitles)
            {
                AddToCurrentLine(GetWhitespaceString(12));
                AddToCurrentLine(satzart);
                AddToCurrentLine(GetWhitespaceString(2));
                AddToCurrentLine(textPortionNumber.ToString("000"));
                AddToCurrentLine(GetWhitespaceString(1));
                AddToCurrentLineFixedLength(textPortion, 43);

                if (textPortionNumber == 1)
                {
                    // Anything past 26 characters is cut with a warning, which applies to the
                    // Auftragsbezeichnung in record 3.
                    AddToCurrentLineFixedLength(firstLineAdditionalInfo, 26);
                }

                EndLine();
                textPortionNumber++;
            }
        }

        /// <summary>
        /// Returns '1' when there are no price shares. For two or three shares it returns '2' or
        /// '3' only when the share names match the listed names in that order, ignoring case under
        /// the current culture; otherwise it returns 'A' or 'B'. Any other mode gives 'A'.
        /// </summary>
        private char GetPreisanteilChar()
        {
            switch (_ep.Preisanteile)
            {
                case PreisanteileMode.KeinePreisanteile:
                    return '1';
                case PreisanteileMode.ZweiPreisanteile:
                    if (_ep.PreisanteilNames[0].Equals("LOHN", StringComparison.CurrentCultureIgnoreCase) && _ep.PreisanteilNames[1].Equals("SONSTIGES", StringComparison.CurrentCultureIgnoreCase))
                    {
                        return '2';
                    }
                    return 'A';
                case PreisanteileMode.DreiPreisanteile:
                    if (_ep.PreisanteilNames[0].Equals("LOHN", StringComparison.CurrentCultureIgnoreCase) &&
                        _ep.PreisanteilNames[1].Equals("STOFF", StringComparison.CurrentCultureIgnoreCase) &&
                        _ep.PreisanteilNames[2].Equals("GERÄT", StringComparison.CurrentCultureIgnoreCase))
                    {
                        return '3';
                    }
                    return 'B';
                default:
                    return 'A';
            }
        }

        private static char GetLvFormChar()
        {
            return 'S';
        }

        /// <summary>
        /// Counts the real length of whatever is appended and enforces no limit itself. Lines that
        /// become too long are caught only in EndLine.
        /// </summary>
        private void AddToCurrentLine(string newString)
        {
            _exportString.Append(newString);
            _lineCharAmountCount += newString.Length;
        }

        /// <summary>
        /// Cuts text longer than the field, warning with the current line number unless that is
        /// turned off, and pads the rest with blanks. fillAfter true left-aligns the text and false
        /// right-aligns it; for example, "ABC" in width 5 becomes "ABC  " or "  ABC". The counter
        /// always grows by the full width.
        /// </summary>
        private void AddToCurrentLineFixedLength(string newString, int length, bool fillAfter = true, bool showWarningOnCut = true)
        {
            //String zu lang, kuerzen
            if (newString.Length > length)
            {
                if (showWarningOnCut)
                {
                    _ae.OnError(_path, ErrorType.Warning, "{0} musste gekürzt werden, da die maximale Länge von {1} überschritten ist, Zeile {2}", newString, length, _lineCount);
                }

                newString = newString[..length];
            }

            if (fillAfter)
            {
                _exportString.Append(newString);
            }

            _exportString.Append(GetWhitespaceString(length - newString.Length));

            if (!fillAfter)
            {
                _exportString.Append(newString);
            }
            _lineCharAmountCount += length;
        }

        private void AddToCurrentLine(char newChar)
        {
            _exportString.Append(newChar);
            _lineCharAmountCount += 1;
        }

        /// <summary>
        /// Pads the line to exactly 88 characters and appends CRLF. A line over 88 characters
        /// throws instead, which aborts the whole export in Run. Resetting the counter here is what
        /// lets the next writer start a fresh line.
        /// </summary>
        private void EndLine()
        {
            if (_lineCharAmountCount <= 88)
            {
                _exportString.Append(GetWhitespaceString(88 - _lineCharAmountCount));
            }
            else
            {
                {
                    throw new InvalidOperationException("Zeile mehr als 88 Zeichen!");
                }
            }
            _exportString.Append("\r\n");
            _lineCharAmountCount = 0;
            _lineCount++;
        }

        private static string GetWhitespaceString(int quantity)
        {
            return new StringBuilder().Append(' ', quantity).ToString();
        }

        /// <summary>
        /// Returns blanks for a null or empty string. A string at least as long as the field is cut
        /// to its first characters in both alignments, and a shorter one is padded after or before
        /// it. For example, "ABCDEFGHIJ" at width 8 becomes "ABCDEFGH", and "42" at width 5 with
        /// fillAfter false becomes "   42". Unlike AddToCurrentLineFixedLength, it never warns.
        /// </summary>
        private static string ForceStringLength(string s, int length, bool fillAfter = true)
        {
            if (string.IsNullOrEmpty(s))
            {
                return GetWhitespaceString(length);
            }

            StringBuilder ret = new StringBuilder();
            if (fillAfter || s.Length >= length)
            {
                for (int i = 0; i < length; i++)
                {
                    ret.Append(i > s.Length - 1 ? ' ' : s[i]);
                }
            }
            else
            {
                ret.Append(GetWhitespaceString(length - s.Length) + s);
            }
            return ret.ToString();
        }

        /// <summary>
        /// The result depends on the declaration order of the PosTyp values. Types ordered after
        /// _zusatzParent get 'Z'. A position of exactly that type resets the marker to
        /// Folgeposition and gets its normal origin character, as do all other positions.
        /// </summary>
        private char GetHerkunftszeichen(LeistungsPosition lp)
        {
            //Die Zusatzposition selber bekommt kein "Z"
            if(_zusatzParent < lp.Typ)
            {
                return 'Z';
            }

            //Nach einer nicht Zusatzposition sind wir nicht mehr in Zusatzpositionen (Folgeposition ist default)
            if (_zusatzParent == lp.Typ)
            {
                _zusatzParent = PosTyp.Folgeposition;
            }
            return lp.Herkunft.PosHerkunftB2063();
        }

        #endregion
    }
}
