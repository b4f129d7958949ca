using System.Net;
using System.Text;
using LanbeVio.AvaText;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;

namespace LanbeVio.FileOperations.OldInternal;

public class TextLeistungsbuch
{
    private const int LengthPoscode = 2;
    private readonly bool _writeUngeteiltePositionWithZero;
    private readonly LanbeVio.DataTypes.Error.AvaError _ae;
    private readonly ParseParams _pp;
    private Leistungsbuch? _lb;
    public PositionstextCollection LbTexte;
    private string? _unprocessedLine;

    /// <summary>
    ///     The constructor doesn't handle any file operation actions but simply assignes the passed in parameters
    ///     to the properties of the class.
    /// </summary>
    private TextLeistungsbuch(LanbeVio.DataTypes.Error.AvaError ae, bool writeUngeteiltePositionWithZero = false)
    {
        _ae = ae;
        _pp = new ParseParams(null, ae);
        LbTexte = [];
        _writeUngeteiltePositionWithZero = writeUngeteiltePositionWithZero;
    }


    /// <summary>
    ///     Loads the text of a Leistungsbuch not yet contained in LbTexte from a file given by its path.
    /// </summary>
    /// <param name="dc"> via DataControl it is possible to read the Wurzelposition texts referenced by the texts of the Grundpositions and Folgepositions of the Leistungsbuch in question</param>
    /// <param name="lb">The Leistungsbuch to load the texts for</param>
    /// <param name="filePath">The path to the file to load the texts from</param>
    /// <param name="ae">an instance of AvaError for the error handling</param>
    public static PositionstextCollection LoadSingleTextFile(DataControl dc, Leistungsbuch lb, string filePath,
        LanbeVio.DataTypes.Error.AvaError ae)
    {
        TextLeistungsbuch tlb = new(ae) { _lb = lb };

        try
        {
            tlb.AddTexteFromFileToLbTexte(filePath, TlbInsertMode.LbTexte);
        }
        catch (Exception e)
        {
            ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
        }

        // The undivided positions are derived only after all texts are loaded, and this runs even
        // if loading failed partway.
        ConvertUtils.SetUngeteiltePositionenFromTextInput(dc, null, tlb.LbTexte, ae);
        return tlb.LbTexte;
    }

    /// <summary>
    /// method used to read AT2 files, will be only used by AtMasterDataFileEntry which is reading *.at2 via general read
    /// </summary>
    /// <param name="at2Path"></param>
    /// <param name="ae"></param>
    /// <returns></returns>
    public static PositionstextCollection ReadAt2(string at2Path, LanbeVio.DataTypes.Error.AvaError ae)
    {
        if (string.IsNullOrEmpty(at2Path))
            return [];
        TextLeistungsbuch tlb = new(ae);

        try
        {
            tlb.AddTexteFromFileToLbTexte(at2Path, TlbInsertMode.At2File);
        }
        catch (Exception e)
        {
            ae.OnErrorFile(at2Path, ErrorType.Error, e.Message);
        }

        return tlb.LbTexte;
    }

    /// <summary>
    ///     used to save the Vorbestimmungen (LB-Bestimmungen) of a Leistungsbuch in an own text file
    /// </summary>
    public static void WriteLbVorbestimmungen(string filePath, Leistungsbuch lb, LanbeVio.DataTypes.Error.AvaError ae)
    {
        try
        {
            if (!LargeString.IsEmpty(lb.LbBestimmungen))
            {
                TextLeistungsbuch tlb = new(ae);

                // The Vorbestimmungen are written as one pseudo-position with index "__" whose
                // Langtext holds the LbBestimmungen. Empty Bestimmungen delete any existing file
                // instead.
                Positionstext tempPtext = new(lb, "__", "", "", "", "", "", "");
                tempPtext.SetLangtext(lb.LbBestimmungen, 0);

                tlb.LbTexte.Add(tempPtext);

                tlb.WritePositionstextToOemFile(TlbInsertMode.LbTexte, filePath);
            }
            else if (File.Exists(filePath))
                File.Delete(filePath);
        }
        catch (Exception e)
        {
            ae.OnError(filePath, ErrorType.Fatal, e.Message);
        }
    }


    /// <summary>
    ///     checks the number of positionstext objects in tlb.LbTexte and deletes the text file if it is empty
    /// </summary>
    /// <returns> true if the text file was deleted </returns>
    private static bool DeleteEmptyFile(TextLeistungsbuch tlb, string filePath, LanbeVio.DataTypes.Error.AvaError ae)
    {
        // An empty collection never produces an empty file; the file is deleted instead. The
        // method returns true even if deletion failed, so no write is attempted afterwards.
        if (tlb.LbTexte.Count != 0)
            return false;

        try
        {
            File.Delete(filePath);
        }
        catch (Exception)
        {
            ae.OnError(filePath, ErrorType.Fatal, "Datei konnte nicht gelöscht werden!");
        }

        return true;
    }


    /// <summary>
    ///     Exports the contents of a collection of positionstext objects to a text file.
    /// </summary>
    public static void SaveTextFile(PositionstextCollection lbTexte, string path, LanbeVio.DataTypes.Error.AvaError ae)
    {
        TextLeistungsbuch tlb = new(ae) { LbTexte = lbTexte };
        if (DeleteEmptyFile(tlb, path, ae))
            return;

        tlb.WritePositionstextToOemFile(TlbInsertMode.LbTexte, path);
    }

    /// <summary>
    ///     The method adds texts from a text file to <see cref="LbTexte" />
    /// </summary>
    /// <param name="textPath"> The path to the text file.</param>
    /// <param name="tlBmode"></param>
    private void AddTexteFromFileToLbTexte(string textPath, TlbInsertMode tlBmode)
    {
        try
        {
            List<Positionstext> conflictingTexts = [];
            // Text files use code page 850. This requires the code-pages encoding provider to be
            // registered, otherwise GetEncoding throws and the error is reported for the file.
            StreamReader sr = new(textPath, Encoding.GetEncoding(850));

            while (!sr.EndOfStream)
            {
                // altPos is reset per text: 0 means the main content, N means alternative N-1 from
                // the "#" suffix.
                int altPos = 0;
                Positionstext? newPositionstext = GetPositionstextFromOemFile(sr, ref altPos, tlBmode);

                if (newPositionstext != null)
                {
                    PositionstextContent newPtc = newPositionstext.GetContentObject(altPos);
                    // The HTML conversion runs only when there is a Kurztext or Langtext. Empty
                    // entries keep their comments unconverted.
                    if (!LargeString.IsEmpty(newPtc.Langtext) || !string.IsNullOrEmpty(newPtc.Kurztext))
                    {
                        newPtc.Kommentar.SetKommentar((LargeString)ConvertUtils.ParseTextAsHtml(
                            (LargeString)newPtc.Kommentar.GetKommentar(Kommentar.Mode.Pre), false,
                            _ae, new IRefItem(newPositionstext)), Kommentar.Mode.Pre);
                        newPtc.Langtext = (LargeString)ConvertUtils.ParseTextAsHtml(newPtc.Langtext, ae:_ae, refItem:new IRefItem(newPositionstext));
                        newPtc.Kommentar.SetKommentar((LargeString)ConvertUtils.ParseTextAsHtml(
                            (LargeString)newPtc.Kommentar.GetKommentar(Kommentar.Mode.Post), false,
                            _ae, new IRefItem(newPositionstext)), Kommentar.Mode.Post);
                    }

                    // only store the position if it is not one of the following cases:
                    // 1) no text index is set
                    // 2) Ergaenzung positions are to be ignored
                    if (!string.IsNullOrEmpty(newPositionstext.TextIndex) &&
                        (tlBmode != TlbInsertMode.IgnoreErgaenzungsLb
                         || newPositionstext.Herkunft != PosHerkunft.Ergaenzung))
                    {
                        // If an alternative text arrives for an index already present and that
                        // alternative id is not yet there, it is attached to the existing text
                        // rather than stored as a new position.
                        if (altPos != 0 && LbTexte.Contains(newPositionstext.TextIndex) &&
                            LbTexte[newPositionstext.TextIndex].GetContentAlternatives()
                                .All(ca => ca.Id != altPos))
                            LbTexte[newPositionstext.TextIndex].AddAlternativeText(newPtc, 0);
                        else if (!LbTexte.Contains(newPositionstext.TextIndex))
                            LbTexte.Add(newPositionstext);
                        else if (tlBmode == TlbInsertMode.At2File) // e.g. at2 positions could be ordered with projektzusatz position behind
                            LbTexte[newPositionstext.TextIndex] = newPositionstext;
                        else
                            // store conflicting positions in order to report them later
                            if (newPositionstext.IsPositionstextEqual(LbTexte[newPositionstext.TextIndex]) == -1)
                                conflictingTexts.Add(newPositionstext);
                    }
                }
            }

            sr.Close();

            foreach (Positionstext pt in conflictingTexts)
            {
                string errorText = "LB " + pt.Leistungsbuch.Nummer + " " +
                                   pt.PrintPrefix();

                // A non-empty OverflowGarbage means the index was corrected while it was parsed.
                // The collision then comes from that correction, not from a true duplicate, so it
                // gets its own message.
                if (!string.IsNullOrEmpty(pt.OverflowGarbage))
                {
                    _ae.OnError(errorText, ErrorType.Error,
                        "Position war ungültig nummeriert ({0}). Die korrigierte Positionsnummer ist aber bereits vorhanden. Daher geht diese Positionen beim Konvertieren verloren!",
                        pt.PrintPosNumber() + pt.OverflowGarbage);
                    _ae.OnErrorXml(errorText, ErrorType.Error, pt.GetXmlPrintContent(0, _ae));
                }
                else
                {
                    _ae.OnError(errorText, ErrorType.Error, "Position  mehrfach vorhanden. Eine Instanz dieser Positionen geht beim Abspeichern verloren!");
                    _ae.OnErrorXml(errorText, ErrorType.Error,
                        pt.GetXmlPrintContent(0, _ae));
                }
            }
        }
        catch (Exception e)
        {
            _ae.OnErrorFile(textPath, ErrorType.Error, e.Message);
        }
    }

    /// <summary>
    ///     Searches for "ZZLB1.00.30.000100" where 001.00.30 is the leistungsgruppennummer of the Leistungsbuch lb.
    /// </summary>
    /// <param name="sr">StreamReader handle </param>
    /// <param name="lb">The Leistungsbuch to check the Wurzelposition in</param>
    private static bool ContainsUngeteiltePosWithZero(StreamReader sr, Leistungsbuch lb,
        LvProjectData project = null)
    {
        // Folgeposition length is the full index length of a divided position. With a trailing
        // zero an undivided position reaches that length plus one digit, which is why the check
        // below uses Length - 1.
        int totalLengthWithoutWurzelPos = lb.Structure.GetStructureTotalLength(PosTyp.Folgeposition);
        // the total length is extended to be able to find an LB of gaeb90-file that could be extended to include all texts only in comments (kommentare) 
        // so we look only in the LB - body and not at the beginning that we extend the length for the H & O texts
        if (project is { Obergruppen.Count: > 0 })
        {
            // Each existing Obergruppe or Hauptgruppe level adds two characters to the index, so
            // the expected length grows by 2 per level.
            totalLengthWithoutWurzelPos += 2;
        }

        if (project is { Hauptgruppen.Count: > 0 })
        {
            totalLengthWithoutWurzelPos += 2;
        }

        while (!sr.EndOfStream)
        {
            string line = ConvertUtils.CleanInvalidXmlChars(sr.ReadLine());

            if (line.Length >= 2)
            {
                string lineCode = line.Substring(0, 2);
                if (lineCode is "LZ" or "LB" or "L+" or "L!")
                {
                    string touchedLine = line.Substring(2).Trim();
                    // Starred entries are never counted. Only the first matching line is needed,
                    // so the scan returns as soon as it finds one.
                    if (!touchedLine.StartsWith("*"))
                        if (touchedLine.Length - 1 == totalLengthWithoutWurzelPos
                            && touchedLine.Last() == '0')
                            return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    ///     The method extracts a Positionstext from an oem text file symbolized by the StreamReader object.
    /// </summary>
    /// <param name="sr">The handle of the oem text file</param>
    /// <returns></returns>
    private Positionstext? GetPositionstextFromOemFile(StreamReader sr, ref int altPos, TlbInsertMode tlbMode)
    {
        Positionstext newText = new();
        string lineCode = "";

        while (!sr.EndOfStream)
        {
            string line;

            if (string.IsNullOrEmpty(_unprocessedLine))
                line = ConvertUtils.CleanInvalidXmlChars(sr.ReadLine());
            else
            {
                line = _unprocessedLine;
                _unprocessedLine = "";
            }

            if (line == null) continue;
            if (line.Length >= 2)
                lineCode = line.Substring(0, 2);

            // Only lines starting with LZ, LB or L+ open a text; an L! line opens one only when
            // something follows its code. All other lines before the next start are skipped.
            if (!(lineCode is "LZ" or "LB" or "L+" || lineCode == "L!" && line.Length > 2)) continue;
            if (lineCode == "LZ")
                newText.Herkunft = tlbMode == TlbInsertMode.At2File
                    ? PosHerkunft.Projektzusatz
                    : PosHerkunft.Zusatz;
            else if (lineCode == "L+")
                newText.Herkunft = PosHerkunft.Ergaenzung;

            int indexOfStart;
            string lbNumber = "";
            if (tlbMode == TlbInsertMode.At2File)
            {
                // An AT2 start line carries the two-character Leistungsbuch number after the line
                // code and a separator, so the text index begins at offset 5 instead of 2.
                indexOfStart = 2;

                if (line.Length >= indexOfStart + 2)
                    lbNumber = line.Substring(indexOfStart, 2);
                indexOfStart += 3;

                // An AT2 text whose Leistungsbuch number is starred or not in Globals.LbDictionary
                // yields null. The caller then takes no text from it, and the next call resumes
                // scanning for a start line.
                if (lbNumber.Contains('*') || !Globals.LbDictionary.Contains(lbNumber))
                    return null;
                _lb = Globals.LbDictionary[lbNumber];
            }
            else
                indexOfStart = 2;

            string textIndexStr = line.Substring(indexOfStart).Trim();
            if (textIndexStr.StartsWith("*"))
                return null;

            if (textIndexStr.Contains('#'))
            {
                // The number after '#' is stored one higher, so "#0" becomes alternative 1 and
                // altPos 0 stays reserved for the main text. WritePosition subtracts the one again
                // when it writes.
                altPos = ConvertUtils.StringToInt(textIndexStr.Substring(textIndexStr.IndexOf('#') + 1), (NumberFormatParams?)null) + 1;
                textIndexStr = textIndexStr.Remove(textIndexStr.IndexOf('#'));
            }

            newText.SetTextIndexFromString(textIndexStr, false, _lb, _ae);

            line = ConvertUtils.CleanInvalidXmlChars(sr.ReadLine());
            if (line != null)
            {
                if (line.Length >= 2)
                {
                    lineCode = line.Substring(0, 2);

                    // In AT2 files an extra KG line may sit between the index line and the
                    // Kurztext, so it is skipped and the following line is read as the Kurztext.
                    if (lineCode == "KG") // bei externem Hauptposdata-TextIndex wird im AT2-File ein zusätzliches KG geschrieben
                        line = ConvertUtils.CleanInvalidXmlChars(sr.ReadLine());
                }

                // Kurztext lines begin with two padding characters, which RemovePrecedingBlanks
                // strips. HTML entities are decoded first.
                newText.SetKurztext(RemovePrecedingBlanks(WebUtility.HtmlDecode(line)), altPos);

                bool lastLineWasContinue = false;
                do
                {
                    // now allow for more than one kommentar and language-text before positionseinheit
                    line = ConvertUtils.CleanInvalidXmlChars(sr.ReadLine());

                    if (line != null && line.Length >= 2)
                    {
                        lineCode = line.Substring(0, 2);

                        // A comment block read before any Langtext becomes the Pre comment. One
                        // read after Langtext has started is stored in the mode after it.
                        if (lineCode == "KA") // allow several kommentarblocks
                            newText.SetKommentar(
                                (LargeString)ReadKommentar(ref line, sr, lengthPosCode: LengthPoscode),
                                LargeString.IsEmpty((LargeString)newText.GetLangtext(0)) ? Kommentar.Mode.Pre : 0,
                                altPos);
                        else if (lineCode is "LB" or "LZ" or "L+" or "L!")
                            // next text begins
                            break;
                        else switch (lineCode)
                        {
                            case "RR":
                                newText.SetRegieposition(true, altPos);
                                break;
                            case "EE":
                                newText.SetEinheit(new EinheitClass(line.Substring(2)), altPos);
                                break;
                            case "AA":
                                // An AA line marks a continuation. A "{z:X}" marker is appended
                                // and the next Langtext line is joined without the usual
                                // separating blank.
                                newText.SetLangtext((LargeString)(newText.GetLangtext(0) + "{z:X}"), altPos);
                                lastLineWasContinue = true;
                                break;
                            // from here on only the langtext
                            default:
                            {
                                // The first Langtext line is stored as is. Later lines are joined
                                // with a single blank unless the previous line was AA.
                                if (LargeString.IsEmpty((LargeString)newText.GetLangtext()))
                                    newText.SetLangtext((LargeString)RemovePrecedingBlanks(line), 0);
                                else if (!string.IsNullOrEmpty(line))
                                {
                                    if (!lastLineWasContinue)
                                        newText.SetLangtext((LargeString)(newText.GetLangtext() + " "), altPos);
                                    lastLineWasContinue = false;

                                    newText.SetLangtext((LargeString)(newText.GetLangtext() + RemovePrecedingBlanks(line)), altPos);
                                }

                                break;
                            }
                        }
                    }
                } while (!sr.EndOfStream);

                // The start line of the next text, already read to end this one, is kept here. The
                // next call processes it instead of reading a new line; otherwise every second
                // text would be lost.
                _unprocessedLine = line;
                return newText;
            }
        }

        return newText;
    }

    public static bool ShouldZeroForUngeteiltePos(DataControl dc, Leistungsbuch? lb, string? leistungsgruppe,
        LvProjectData? project, LanbeVio.DataTypes.Error.AvaError ae)
    {
        bool shouldZeroForUngeteiltePos = false;

        // A2063-based books, structures missing a Grund- or Folgeposition level, and an empty
        // leistungsgruppe never use the zero suffix. The same applies when the file is missing or
        // unreadable.
        if (lb.BasedOnNorm == Norm.A2063
            || lb.Structure.GetStructureLength(PosTyp.Folgeposition) < 1
            || lb.Structure.GetStructureLength(PosTyp.Grundposition) < 1
            || string.IsNullOrEmpty(leistungsgruppe))
            return shouldZeroForUngeteiltePos;

        // The text file for one Leistungsgruppe is named after the Leistungsbuch number followed
        // by the group.
        string filePath = Path.Combine(dc.ConfigSys.PathTexts, lb.Nummer + leistungsgruppe);
        if (!File.Exists(filePath))
            return shouldZeroForUngeteiltePos;

        try
        {
            using StreamReader sr = new(filePath, Encoding.GetEncoding(850));

            shouldZeroForUngeteiltePos = ContainsUngeteiltePosWithZero(sr, lb, project);
        }
        catch (Exception e)
        {
            ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
        }

        return shouldZeroForUngeteiltePos;
    }


    /// <summary>
    ///     Removes the first 2 chars of a string s provided s is longer than 2 chars
    /// </summary>
    /// <param name="s">Input string</param>
    /// <returns>In case s is shorter than 3 chars an empty string is returned.</returns>
    private static string RemovePrecedingBlanks(string s)
    {
        return s.Length <= 2 ? "" : s.Substring(2);
    }

    /// <summary>
    ///     Exports the Zusatzpositionen of a project to an AT2 text file.
    /// </summary>
    /// <param name="project">The project whose Zusatzpositionen are exported.</param>
    /// <param name="filePath">which contains the oem text</param>
    /// <param name="writeUngeteiltZero"></param>
    public static void WriteAt2File(LvProjectData? project, string filePath, bool writeUngeteiltZero, LanbeVio.DataTypes.Error.AvaError ae)
    {
        TextLeistungsbuch tlb = new(ae, writeUngeteiltZero);

        foreach (Positionstext text in project.Zusatzpositionen)
            if (!tlb.LbTexte.Contains(text))
                tlb.LbTexte.Add(text);

        tlb.WritePositionstextToOemFile(TlbInsertMode.At2File, filePath);
    }

    /// <summary>
    ///     sorts the LB text positions into the correct order required by AT/TLB-specification and writes them to an oem text
    ///     file.
    /// </summary>
    /// <param name="tlbMode">
    ///     specifies where the positionstext object will be saved too; if <see cref="TlbInsertMode.At2File" />
    ///     is set then the leistungsbuch-number is put into the output stream
    /// </param>
    /// <param name="filePath">the file in which the lbTexte are saved to</param>
    private void WritePositionstextToOemFile(TlbInsertMode tlbMode, string filePath)
    {
        try
        {
            StreamWriter sw = new(filePath, false, Encoding.GetEncoding(850));
            //deal with all data

            foreach (Positionstext? text in LbTexte)
            {
                // Each text is written from a copy, so adding the ungeteilt zero never changes the
                // caller's collection.
                Positionstext tempPos = new(text);
                if (_writeUngeteiltePositionWithZero)
                    ConvertUtils.UngeteiltePositionAddZero(tempPos);
                // The main content is written first, then each alternative as its own block with a
                // "#" suffix on the index line.
                WritePosition(sw, tempPos, tempPos.GetContentObject(0), tlbMode);

                foreach (PositionstextContent alternativeText in tempPos.GetContentAlternatives())
                    WritePosition(sw, tempPos, alternativeText, tlbMode);
            }

            sw.Close();
        }
        catch (Exception e)
        {
            _ae.OnErrorFile(filePath, ErrorType.Fatal, e.Message);
        }
    }

    private void WritePosition(StreamWriter sw, TextIndexClass textIndex, PositionstextContent ptc, TlbInsertMode tlbMode)
    {
        if (textIndex.Herkunft == PosHerkunft.Zusatz || textIndex.Herkunft == PosHerkunft.Projektzusatz)
            sw.Write("LZ");
        else if (textIndex.Herkunft == PosHerkunft.Ergaenzung)
            sw.Write("L+");
        else
            sw.Write("LB");

        if (tlbMode == TlbInsertMode.At2File)
            sw.Write(textIndex.Leistungsbuch.Nummer + ".");

        // tlb-Text-Index
        string s = textIndex.TextIndex.Substring(2); // remove <Herkunft> from text-index
        if (ptc.Id > 0)
            s += $"#{ptc.Id - 1}";

        sw.WriteLine(s);

        //kurztext
        string s64 = "  " + ptc.Kurztext;
        // A Kurztext gap is marked by a trailing '*', appended only if not already present so
        // repeated saves do not accumulate stars. This assumes a non-empty Kurztext.
        if (ptc.KurztextlueckeExists)
        {
            string kt = ptc.Kurztext;
            if (kt.Substring(kt.Length - 1) != "*")     // check to see if the marker is already present
                s64 += "*";
        }

        sw.WriteLine(s64);

        // regieleistungsposition
        if (ptc.IsRegieposition)
            sw.WriteLine("RR");

        // process origin kommentar first
        if (!LargeString.IsEmpty((LargeString)ptc.Kommentar.GetKommentar(Kommentar.Mode.Pre)))
        {
            sw.WriteLine("KA");
            WriteOemText(sw, AvaText.Global.InternalToOem((LargeString)ptc.Kommentar.GetKommentar(Kommentar.Mode.Pre), _pp));
            sw.WriteLine("KE");
        }

        // langtext
        if (!LargeString.IsEmpty(ptc.Langtext)) //nur den Langtext erzeugen wenn auch Text vorhanden
            WriteOemText(sw, AvaText.Global.InternalToOem(ptc.Langtext, _pp));

        // process comment text
        if (!LargeString.IsEmpty((LargeString)ptc.Kommentar.GetKommentar(Kommentar.Mode.Post)))
        {
            sw.WriteLine("KA");
            WriteOemText(sw, AvaText.Global.InternalToOem((LargeString)ptc.Kommentar.GetKommentar(Kommentar.Mode.Post), _pp));
            sw.WriteLine("KE");
        }

        // The unit is formatted for norm B2063 when zeros are written for undivided positions,
        // otherwise for A2063.
        if (EinheitClass.IsSet(ptc.Einheit))
            sw.WriteLine("EE" + EinheitClass.ToString(
                ptc.Einheit,
                _writeUngeteiltePositionWithZero
                    ? Norm.B2063
                    : Norm.A2063)
            );
    }

    /// <summary>
    ///     transforms the input string to tlb-specific string
    /// </summary>
    /// <param name="input"></param>
    private static void WriteOemText(StreamWriter sw, string input)
    {
        string s = OemTextTlb.GetTlbString(input);
        sw.WriteLine(s);
    }

    /// <summary>
    ///     reads the lines of a kommentar block up to its end or the start of the next text
    /// </summary>
    /// <param name="line"></param>
    /// <param name="sr"></param>
    /// <param name="lengthPosCode"></param>
    /// <returns></returns>
    private static string ReadKommentar(ref string line, StreamReader sr, int lengthPosCode)
    {
        StringBuilder sb = new StringBuilder();
        // It starts as true so the first comment line gets no leading blank.
        bool lastLineWasContinue = true; // previous langtext-line with 'not-a-blank-at-the-end-flag'; hence, skip the needed blank

        //reading all text-lines
        while (!sr.EndOfStream)
        {
            line = ConvertUtils.CleanInvalidXmlChars(sr.ReadLine());

            // Lines shorter than the code length are ignored, so blank lines inside a comment
            // never add separators.
            if (line == null || line.Length < lengthPosCode)
                continue;

            string lzLine = line.Substring(0, lengthPosCode);
            //we found a new start sign thus leaving this loop
            if (lzLine is "KE" or "LB" or "LZ" or "L+" or "L!")
                break;
            if (lzLine == "AA")
            {
                sb.Append("{z:X}");
                lastLineWasContinue = true;
                continue;
            }
            if (!lastLineWasContinue)
            {
                //last line empty and we have a new text so no blank is needed
                sb.Append(" ");
            }

            lastLineWasContinue = false;
            sb.Append(line.Trim());
        }

        return sb.ToString();
    }
}
