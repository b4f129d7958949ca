/*
 * Writes a loaded project, and the price tables, cost-group definitions and Leistungsbuch
 * definitions around it, into fixed-layout legacy files: text files in code page 850 and binary
 * files built with BinaryWriter. WriteProject is the main entry point. It decides once whether
 * ungeteilte positions get a zero added, then writes each sibling file named from the project
 * path, and the position-based writers work on copies so the project is not changed. The
 * price-table and KG.DEF writers run under resource locks inside a SharedFileTransaction: they
 * stage each file and commit only when no error was recorded. Most writers catch their own
 * exceptions and report them to the AvaError, so one failing file does not stop the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LanbeVio.AvaText;
using LanbeVio.Config.Datatypes.ImportedFile;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Access;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using System.Web;

namespace LanbeVio.FileOperations.OldInternal;

/// <summary>
/// Keeps the project being written, its variant groups and the shared zero-padding flag, and uses
/// the fixed-width string helpers inherited from OldFileHandling.
/// </summary>
public class WriteOldSaves : OldFileHandling
{
    /// <summary>
    /// Stays null when the constructor gets a null project; the methods that write project files
    /// dereference it and need a non-null project.
    /// </summary>
    private readonly LvProjectData _p;
    /// <summary>
    /// Holds only the variant groups of type VarZusammenstellung; GetVarGrpNames and GetZzVarArray
    /// read it to build the ASVZ file.
    /// </summary>
    private readonly VariantengruppeCollection _vgCol;
    /// <summary>
    /// Shared by every writer that adds a zero to ungeteilte positions. WriteProject recomputes it,
    /// and the price-table writers overwrite it for each Leistungsgruppe, so it must be set before
    /// the writers that read it run.
    /// </summary>
    private bool _writeUngeteiltePositionsWithZero;



    public WriteOldSaves(DataControl dc, LvProjectData p, AvaError ae)
        : base(dc, ae)
    {
        if (p != null)
        {
            _p = p;
            // The filter runs once, here, so variant groups added to the project after
            // construction do not reach the ASVZ output.
            _vgCol = new VariantengruppeCollection(_p.Varianten.Where(vg => vg.VarType == VarType.VarZusammenstellung).ToList());
        }

        // Starts false; a writer called without WriteProject or a price-table method first
        // therefore writes positions unchanged.
        _writeUngeteiltePositionsWithZero = false;
    }

      /// <summary>
      /// Writes one line per Akz: the number forced to 30 characters, one space, then the
      /// designation as it stands. For number "A1" the line is "A1", 28 fill characters, a space
      /// and the Bezeichnung.
      /// </summary>
      public void WriteAkzList(string filePath)
    {
        try
        {
            // FileMode.Create truncates an existing file, so the list is always written whole
            // rather than appended.
            var inFile = new StreamWriter(new FileStream(filePath, FileMode.Create, FileAccess.Write), Encoding.GetEncoding(850));
            var s = string.Empty;
            foreach(var akz in _p.AkzCol)
            {
                s += ForceStringLength(akz.Number, 30);
                s += ' ';
                s += akz.Bezeichnung;
                inFile.WriteLine(s);
                // Reset here because s collects a single line, and without the reset each line
                // would repeat all earlier ones.
                s = string.Empty;
            }
            inFile.Close();
        }
        catch (Exception e)
        {
            // Reported as Error, not Fatal as for the AT files, so a failed list does not count as
            // a failed project write.
            Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
        }

    }
    public void WriteProject(string projectPath)
    {
        // Computed before any file is written because AnPr, AT0, AT2 and ELEMENTE all read the
        // flag while they write positions.
        _writeUngeteiltePositionsWithZero = ConvertUtils.ShouldSetUngeteiltePositionToZero(Dc, _p, Ae);
        // An empty directory makes the Path.Combine calls below give bare file names, which
        // resolve against the current working directory.
        var projectDirectory = Path.GetDirectoryName(projectPath) ?? "";
        WriteAnPrFile(Path.ChangeExtension(projectPath, ".anpr"));
        if(_p.ProjektSchaetzpreise.Count > 0)
            WritePr1File(null, _p, null);
        WriteAt0(Path.ChangeExtension(projectPath, ".AT0"));
        // The selection comes from Dc.Project rather than _p. The Leistungsgruppe is the first one
        // listed in the selected Leistungsbuch's MemberLgUlg, and it is null when nothing is
        // selected.
        WriteAt1(Dc.Project.SelectedLb, Dc.Project.SelectedHg, Dc.Project.SelectedOg, Dc.Project.SelectedLb?.MemberLgUlg.Select(item=>item.Leistungsgruppe).FirstOrDefault(), Path.ChangeExtension(projectPath, ".AT1"));
        WriteAt2(Path.ChangeExtension(projectPath, ".AT2"));
        WriteAkzList(Path.ChangeExtension(projectPath, ".akz"));
        WriteHg(Path.ChangeExtension(projectPath, ".HG"));
        WriteOg(Path.ChangeExtension(projectPath, ".OG"));
        WriteAsvz(Path.ChangeExtension(projectPath, ".asvz"));
        // ELEMENTE and prjinfo.bin have fixed names in the project directory, while the other
        // files share the project's base name with their own extensions.
        WriteElemente(Path.Combine(projectDirectory, "ELEMENTE"), _p.ElementCol);
        WriteAte(Path.ChangeExtension(projectPath, ".ate"), _p.InsertedElementCol);
        WriteProjektInfo(Path.Combine(projectDirectory, "prjinfo.bin"), _p.Kenndaten.B2063Data, _p.Kenndaten);

        // The header file (.U) is written only when at least one of the two header lines holds
        // text; otherwise no file is created.
        if (!string.IsNullOrEmpty(Dc.Config.HeaderFooter.Kopfzeile1) || !string.IsNullOrEmpty(Dc.Config.HeaderFooter.Kopfzeile2))
        {
            WriterHeaderFooterFile(Dc.Config.HeaderFooter.Kopfzeile1, Dc.Config.HeaderFooter.Kopfzeile2, Path.ChangeExtension(projectPath, ".U"), Ae);
        }

        if (!string.IsNullOrEmpty(Dc.Config.HeaderFooter.Fusszeile1) || !string.IsNullOrEmpty(Dc.Config.HeaderFooter.Fusszeile2))
        {
            // The footer lines go to kunde.txt in the project directory, again only when one of
            // them holds text.
            WriterHeaderFooterFile(Dc.Config.HeaderFooter.Fusszeile1, Dc.Config.HeaderFooter.Fusszeile2, Path.Combine(projectDirectory, "kunde.txt"), Ae);
        }

        // This step runs outside any try block, so an exception from the INI export reaches the
        // caller of WriteProject.
        Dc.Config.ExportConfigToProjectIni(new IniFile(Path.ChangeExtension(projectPath, ".INI")), _p.GetUnitedOg(), Ae);
    }


    /// <summary>
    /// Writes the AT0 text file. Each LeistungsPosition gives a PO or PZ line with fields at fixed
    /// columns, then its quantity lines and gap-text lines, and the file ends with a "PO0" line
    /// after all positions.
    /// </summary>
    private void WriteAt0(string filePath)
    {
        try
        {
            var inFile = new StreamWriter(filePath, false, Encoding.GetEncoding(850));

            // Only LeistungsPosition entries are written; any other position kind is skipped
            // without output.
            foreach (var p in _p.Positions)
                if (p is LeistungsPosition)
                {
                    var sb = new StringBuilder();
                    // A copy, so adding the zero for ungeteilte positions below does not change
                    // the project's position.
                    var lp = new LeistungsPosition((LeistungsPosition) p);
                    Positionstext pt = null;
                    // The position text is looked up only for types above Og. For lower types pt
                    // stays null and the line starts with "PO".
                    if (lp.Typ > PosTyp.Og) //ZusatzpositionsCheck
                        pt = Dc.Ptm.GetPositionstext(_p, (LeistungsPosition) p, Ae);
                    sb.Append(pt is { IsZusatzposition: true } ? "PZ" : "PO");
                    // The Hauptgruppe number, or two blanks when there is none, is always followed
                    // by a '.'.
                    sb.Append(lp.Hauptgruppe != null ? lp.Hauptgruppe.Nummer : WriteBlanks(2));
                    sb.Append('.');
                    // With an Obergruppe its number and a '.' follow. Without one but with a
                    // Leistungsgruppe, two blanks and a '.' hold the place. With neither, the
                    // partial line is written as it is, and the quantity and gap lines for this
                    // position are skipped.
                    if (lp.Obergruppe != null)
                    {
                        sb.Append(lp.Obergruppe.Nummer);
                        sb.Append('.');
                    }
                    else if (!string.IsNullOrEmpty(lp.Leistungsgruppe))
                    {
                        sb.Append(WriteBlanks(2));
                        sb.Append('.');
                    }
                    else
                    {
                        inFile.WriteLine(sb);
                        continue;
                    }
                    // Runs after the group part is written and before the text index, so only the
                    // index part and later fields see the zero added.
                    if (_writeUngeteiltePositionsWithZero)
                        ConvertUtils.UngeteiltePositionAddZero(lp);

                    // Appends the text index from its third character on, and skips it when that
                    // remainder is exactly ".".
                    if(lp.Typ > PosTyp.Og && lp.TextIndex.Substring(2) != ".")
                        sb.Append(lp.TextIndex.Substring(2));

                    // The content id is written zero-based after '#': ContentId 3 gives "#2", and
                    // 0 or less writes nothing.
                    if (lp.ContentId > 0)
                        sb.Append($"#{(lp.ContentId - 1)}");


                    // From here on each field starts at a fixed column: Mehrfachkennzahl at 20,
                    // the W/E flag at 22, Zuordnungszeichen at 23, Variante at 25, page break at
                    // 26, Kostengruppe at 30, G/R/W flags at 35–37 and Leistungsteil at 40.
                    // Padding only grows the builder, so a prefix longer than 20 characters moves
                    // every later field to the right.
                    FillStringBuilderStringToLength(ref sb, 20);
                    if(!string.IsNullOrEmpty(lp.Mehrfachkennzahl))
                        sb.Append(ForceStringLength(lp.Mehrfachkennzahl, 1));

                    FillStringBuilderStringToLength(ref sb, 22);
                    // This field always takes exactly one character, either a flag or a blank, so
                    // the Zuordnungszeichen that follows starts at column 23 without further
                    // padding.
                    if (lp.Art == PosArt.Wahlposition)
                        sb.Append('W');
                    else if (lp.Art == PosArt.Eventualposition)
                        sb.Append('E');
                    else
                        sb.Append(WriteBlanks(1));

                    if (!string.IsNullOrEmpty(lp.Zuordnungszeichen))
                        sb.Append(ForceStringLength(lp.Zuordnungszeichen, 2));

                    FillStringBuilderStringToLength(ref sb, 25);
                    if (!string.IsNullOrEmpty(lp.Variante))
                        sb.Append(ForceStringLength(lp.Variante, 1));

                    FillStringBuilderStringToLength(ref sb, 26);
                    // Writes "1" only when a page break is set; otherwise the fill before column
                    // 30 covers this column.
                    if (lp.Seitenvorschub)
                        sb.Append(ForceStringLength(lp.Seitenvorschub ? "1" : "", 1));

                    FillStringBuilderStringToLength(ref sb, 30);
                    if (!string.IsNullOrEmpty(lp.Kostengruppe))
                        sb.Append(ForceStringLength(lp.Kostengruppe, 5));

                    FillStringBuilderStringToLength(ref sb, 35);
                    if (lp.IsGarantiePosition)
                        sb.Append('G');

                    FillStringBuilderStringToLength(ref sb, 36);
                    if (lp.IsRegiePosition)
                        sb.Append('R');

                    FillStringBuilderStringToLength(ref sb, 37);
                    if (lp.IsWesentlichePosition)
                        sb.Append('W');

                    FillStringBuilderStringToLength(ref sb, 40);
                    if (!string.IsNullOrEmpty(lp.Leistungsteil))
                        sb.Append(ForceStringLength(lp.Leistungsteil, 2));

                    // Trailing blanks are trimmed, so a position with no late flags gives a
                    // shorter line rather than one padded to column 40.
                    inFile.WriteLine(sb.ToString().TrimEnd());

                    // Quantity lines are written only for positions with a unit. MA holds the
                    // input quantity with the unit text, in B2063 form when the zero flag is set
                    // and in A2063 form otherwise.
                    if (EinheitClass.IsSet(lp.Einheit))
                    {
                        inFile.WriteLine(ParseNumberTheOldWay("MA", lp.GetSumNotRounded(mType: MType.Input),
                                                              EinheitClass.ToString(lp.Einheit,
                                                                                    _writeUngeteiltePositionsWithZero
                                                                                        ? Norm.B2063
                                                                                        : Norm.A2063)));

                        // The element, calculation and room-book sums each get their own line (ME,
                        // MB, M3), and only when they are non-zero.
                        var mengeBerechnung = lp.GetSumNotRounded(mType: MType.Mengenberechnung);
                        var mengeElement = lp.GetSumNotRounded(mType: MType.Element);
                        var mengeRaumbuch = lp.GetSumNotRounded(mType: MType.Raumbuch);
                        if(mengeElement != 0)
                            inFile.WriteLine(ParseNumberTheOldWay("ME", mengeElement, ""));
                        if (mengeBerechnung != 0)
                            inFile.WriteLine(ParseNumberTheOldWay("MB", mengeBerechnung, ""));
                        if (mengeRaumbuch != 0)
                            inFile.WriteLine(ParseNumberTheOldWay("M3", mengeRaumbuch, ""));
                    }

                    // Each gap kind is numbered from 01 for every position. Rw gaps share the AL
                    // counter and Bo gaps share the BL counter.
                    var alRecordNr = 1;
                    var blRecordNr = 1;
                    var abRecordNr = 1;

                    if (!string.IsNullOrEmpty(lp.Stichwortluecke))
                        inFile.WriteLine("AL00001" + lp.Stichwortluecke);

                    foreach (var pl in lp.Positionsluecken)
                    {
                        // For any other gap type the prefix stays empty, and its lines start
                        // directly with the three-digit line number.
                        var type = "";
                        if (pl.Typ == LueckenType.Al || pl.Typ == LueckenType.Rw)
                        {
                            type = $"AL{alRecordNr:00}";
                            alRecordNr++;
                        }
                        else if (pl.Typ == LueckenType.Bl || pl.Typ == LueckenType.Bo)
                        {
                            type = $"BL{blRecordNr:00}";
                            blRecordNr++;
                        }
                        else if (pl.Typ == LueckenType.Ab)
                        {
                            type = $"AB{abRecordNr:00}";
                            abRecordNr++;
                        }
                        // The gap text is split at "<br />" and each piece is wrapped into
                        // portions of at most 43 characters. Each portion becomes one record: the
                        // third line of the second AL gap begins "AL02003".
                        var memoLineStrings = ((string) pl.Text).Split(new[] {"<br />"}, StringSplitOptions.None);
                        var lines = new List<string>();
                        foreach (var lineString in memoLineStrings)
                        {
                            lines.AddRange(ConvertUtils.SplitTextToLinePortions(lineString, 43, true));
                        }

                        for (var i = 0; i < lines.Count; i++)
                        {
                            sb = new StringBuilder(type);
                            sb.Append((i + 1).ToString("000"));
                            // HTML entities are decoded only after wrapping, so the width check
                            // counts the encoded form.
                            sb.Append(HttpUtility.HtmlDecode(lines[i]));
                            inFile.WriteLine(sb.ToString());
                        }

                    }
                }
            // Terminates the list; it is written even when no position was written.
            inFile.WriteLine("PO0");
            inFile.Close();
        }
        catch (Exception e)
        {
            // Reported as Fatal because the position file is required for the project.
            Ae.OnErrorFile(filePath, ErrorType.Fatal, e.Message);
        }
    }

    /// <summary>
    /// Writes the AT1 file as one binary record: version and price-base date, the selected
    /// Leistungsbuch, Hauptgruppe, Obergruppe and Leistungsgruppe numbers, one license byte, then
    /// fill.
    /// </summary>
    private void WriteAt1(Leistungsbuch selectedLb, Hauptgruppe selectedHg, Obergruppe selectedOg,
                          string selectedLg, string filePath)
    {
        try
        {
            var outFile = new BinaryWriter(new FileStream(filePath, FileMode.Create));

            // The price-base date is written as day, month and year, each forced to its width and
            // separated by '.', so 5 March gives day "5" and month "3" at widths 2 and 2.
            var s = ForceStringLength("23.00", 5) +                    //Prog./versionsnummer
                    ForceStringLength("", 4) +
                    ForceStringLength(_p.Kenndaten.PreisbasisDate.ToDateTime().Day.ToString(), 2) + "." +
                    ForceStringLength(_p.Kenndaten.PreisbasisDate.ToDateTime().Month.ToString(), 2) + "." +
                    ForceStringLength(_p.Kenndaten.PreisbasisDate.ToDateTime().Year.ToString(), 4) +
                    ForceStringLength(selectedLb?.Nummer ?? "", 2) +                   //Leistungsbuch
                    ForceStringLength(selectedHg?.Nummer ?? "", 2) +                   //Hauptgruppe
                    ForceStringLength(selectedOg?.Nummer ?? "", 2) +                   //Obergruppe
                    ForceStringLength(selectedLg, 2);                  //Leistungsgruppe

            outFile.Write(Encoding.GetEncoding(850).GetBytes(s));
            // BinaryWriter's default encoding writes the license value, 0 to 3, as a single byte.
            outFile.Write(GetLicChar());

            // The fill is sized as 256 minus s.Length minus the license byte, so with single-byte
            // characters the record totals 256 bytes.
            var ss = ForceStringLength("", 256 - s.Length - 1, true);
            outFile.Write(Encoding.GetEncoding(850).GetBytes(ss));
            outFile.Close();
        }
        catch (Exception e)
        {
            Ae.OnErrorFile(filePath, ErrorType.Fatal, e.Message);
        }
    }

    /// <summary>
    /// Maps the program mode to a code: Demo 1, Student 2, Schule 3. Any other mode, including a
    /// full license, gives 0.
    /// </summary>
    private char GetLicChar()
    {
        var result = 0;
        switch (Dc.AccessControl.ProgramMode)
        {
            case AccessControlClass.LizenzMode.Demo:
                result = 1;
                break;
            case AccessControlClass.LizenzMode.Student:
                result = 2;
                break;
            case AccessControlClass.LizenzMode.Schule:
                result = 3;
                break;
        }

        return (char)result;
    }
    private void WriteAt2(string filePath)
    {
        try
        {
            // All AT2 content is produced by TextLeistungsbuch, which gets the current zero flag
            // passed in; this method only adds Fatal error reporting around it.
            TextLeistungsbuch.WriteAt2File(_p, filePath, _writeUngeteiltePositionsWithZero, Ae);
        }
        catch (Exception e)
        {
            Ae.OnErrorFile(filePath, ErrorType.Fatal, e.Message);
        }
    }

  
    /// <summary>
    /// Writes the HG file: a 100-byte header made of three Int16 values and 94 NUL characters,
    /// followed by one 100-character record per Hauptgruppe.
    /// </summary>
    private void WriteHg(string filePath)
    {
        var recordCnt = (short) _p.Hauptgruppen.Count;
        const short layout = 3;
        short hgOg;
        // The mode value is 0 when Hauptgruppen exist, 1 when only Obergruppen exist, and 2 when
        // neither exists.
        if (_p.Hauptgruppen.Count > 0)
            hgOg = 0;
        else if (_p.Obergruppen.Count > 0)
            hgOg = 1;
        else
            hgOg = 2;
        try
        {
            var outFile = new BinaryWriter(new FileStream(filePath, FileMode.Create));
            outFile.Write(Convert.ToInt16(recordCnt)); //Anzahl der Datensätze
            outFile.Write(Convert.ToInt16(layout)); //Layout (0-3)
            outFile.Write(Convert.ToInt16(hgOg)); //HG/OG
            // Six header bytes plus these 94 NULs make up 100 bytes, so the first record starts at
            // offset 100, aligned with the record size.
            var layoutString = new StringBuilder(WriteZeroes(94));
            foreach (var hg in _p.Hauptgruppen)
            {
                var og = hg.GetLeistungsbuchString(_p.Obergruppen);
                // A result of "var" is replaced by the number of the project's first Obergruppe,
                // so the two-character field holds a real number.
                if (og == "var") og = _p.Obergruppen.First().Nummer;
                // Record fields: number 2, three blanks, designation 70 and Obergruppe 2, which is
                // 77 characters; the next line pads this to 100.
                var s = ForceStringLength(hg.Nummer, 2) + WriteBlanks(3) + ForceStringLength(hg.Bezeichnung, 70) + ForceStringLength(og, 2);
                s = ForceStringLength(s, 100, true);
                layoutString.Append(s);
            }

            outFile.Write(Encoding.GetEncoding(850).GetBytes(layoutString.ToString()));
            outFile.Close();
        }
        catch (Exception e)
        {
            Ae.OnErrorFile(filePath, ErrorType.Fatal, e.Message);
        }
    }

    /// <summary>
    /// Writes the OG file the same way as the HG file, but the header has two Int16 values plus 96
    /// NULs, so it is again 100 bytes, followed by one 100-character record per Obergruppe.
    /// </summary>
    private void WriteOg(string filePath)
    {
        var recordCnt = _p.Obergruppen.Count;
        const short layout = 3;

        try
        {
            var outFile = new BinaryWriter(new FileStream(filePath, FileMode.Create));
            outFile.Write(Convert.ToInt16(recordCnt)); //Anzahl der Datensätze
            outFile.Write(Convert.ToInt16(layout)); //Layout (0-3)
            var layoutString = new StringBuilder(WriteZeroes(96));
            foreach (var og in _p.Obergruppen)
            {
                // Record fields: parent Hauptgruppe number 2 (filled when there is no parent),
                // Obergruppe number 2, one blank, designation 70 and Leistungsbuch number 2.
                var s = ForceStringLength(og.HauptgruppeParent != null ? og.HauptgruppeParent.Nummer : "", 2) +
                        ForceStringLength(og.Nummer, 2) + WriteBlanks(1) + ForceStringLength(og.Bezeichnung, 70) + ForceStringLength(og.Leistungsbuch.Nummer, 2);
                s = ForceStringLength(s, 100, true);
                layoutString.Append(s);
            }

            outFile.Write(Encoding.GetEncoding(850).GetBytes(layoutString.ToString()));
            outFile.Close();
        }
        catch (Exception e)
        {
            Ae.OnErrorFile(filePath, ErrorType.Fatal, e.Message);
        }
    }

   
    /// <summary>
    /// Writes prjinfo.bin: two leading bytes, then NUL-terminated fixed-width text blocks, then
    /// three dates.
    /// </summary>
    private void WriteProjektInfo(string filePath, ProjektInfoB2063 proInfo, LvKenndaten proKenndaten)
    {
        //"prjinfo.bin"
        try
        {
            var outFile = new BinaryWriter(new FileStream(filePath, FileMode.Create, FileAccess.Write),
                                           Encoding.Default);
            outFile.Write((byte) 1); // Platzhalter für irgendwas
            outFile.Write((byte) 0); // Platzhalter für irgendwas
            var sb = new StringBuilder();
            // Bauvorhaben takes five blocks of 43 characters plus NUL. Missing lines are written
            // as empty blocks, and lines beyond the fifth are dropped.
            var bauvorhabenLines = ConvertUtils.SplitTextToLinePortions(proInfo.Bauvorhaben, 43);
            for (var i = 0; i < 5; i++)
                sb.Append((bauvorhabenLines.Count > i ? ForceStringLength(bauvorhabenLines[i], 43) : ForceStringLength("", 43)) + "\0");

            // Auftragsbezeichnung takes one block of 20 characters plus NUL. It is followed by
            // four Ausschreiber blocks and five Planer blocks of 43 plus NUL each, which gives 637
            // characters of text in all.
            sb.Append(ForceStringLength(proInfo.Auftragsbezeichnung, 20) + "\0");

            var ausschreiberLines = ConvertUtils.SplitTextToLinePortions(proInfo.Ausschreiber, 43);
            for (var i = 0; i < 4; i++)
                sb.Append((ausschreiberLines.Count > i ? ForceStringLength(ausschreiberLines[i], 43) : ForceStringLength("", 43)) + "\0");

            var planerLines = ConvertUtils.SplitTextToLinePortions(proInfo.Planer, 43, false);
            for (var i = 0; i < 5; i++)
                sb.Append((planerLines.Count > i ? ForceStringLength(planerLines[i], 43) : ForceStringLength("", 43)) + "\0");

            // The whole text is encoded with Encoding.Default, unlike the code page 850 files, so
            // its byte count depends on that encoding.
            outFile.Write(Encoding.Default.GetBytes(sb.ToString()));

            // Each date takes 14 bytes: an Int16 validity flag and then Int32 day, month and year.
            // The order is price base, offer deadline, processing state.
            WriteAvaDateInLongBinaryWriter(outFile, proKenndaten.PreisbasisDate);
            WriteAvaDateInLongBinaryWriter(outFile, proKenndaten.AngebotsfristDate);
            WriteAvaDateInLongBinaryWriter(outFile, proKenndaten.BearbeitungsstandDate);
            outFile.Close();
        }
        catch (Exception e)
        {
            Ae.OnErrorFile(filePath, ErrorType.Fatal, e.Message);
        }
    }

    /// <summary>
    /// The first line is always written, even when empty, so a footer with only a second line still
    /// puts it on line two. The second line is written only when it holds text.
    /// </summary>
    private static void WriterHeaderFooterFile(string line1, string line2, string filePath, AvaError ae)
    {
        try
        {
            var outFile = new StreamWriter(new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite),
                                           Encoding.GetEncoding(850));
            outFile.WriteLine(line1);
            if (!string.IsNullOrEmpty(line2))
            {
                outFile.WriteLine(line2);
            }

            outFile.Close();
        }
        catch (Exception e)
        {
            ae.OnErrorFile(filePath, ErrorType.Fatal, e.Message);
        }
    }

    /// <summary>
    /// Writes the AnPr binary file: a short and a header string padded with NULs to offset 43, then
    /// one record per LeistungsPosition of 19 index characters and three 8-byte price shares, so
    /// each record is 43 bytes as well.
    /// </summary>
    private void WriteAnPrFile(string filePath)
    {
        try
        {
            var binaryWriter = new BinaryWriter(new FileStream(filePath, FileMode.Create, FileAccess.Write),
                                                Encoding.GetEncoding(850));
            binaryWriter.Write((short)24000);
            var s = "\0\024.000";
            binaryWriter.Write(s.ToCharArray());
            while (binaryWriter.BaseStream.Position < 43)
            {
                binaryWriter.Write('\0');
            }

            foreach (var p in _p.Positions)
            {
                var lp = p as LeistungsPosition;
                if (lp != null)
                {
                    // The zero is added to a copy, so the written index may differ from
                    // lp.PosIndex, and the price lookup below still uses the original index.
                    var posCopy = new LeistungsPosition(lp);
                    if (_writeUngeteiltePositionsWithZero)
                        ConvertUtils.UngeteiltePositionAddZero(posCopy);

                    binaryWriter.Write(ForceStringLength(posCopy.PosIndexWithoutLb, 19, true).ToCharArray());
                    // A position without a local bidder price gets a fresh PositionPreis, so every
                    // position still gets a record, with the empty price's shares.
                    PreisClass preis = new PositionPreis();
                    if (_p.LocalBieter.ProjectPreise.Contains(lp.PosIndex))
                        preis = _p.LocalBieter.ProjectPreise[lp.PosIndex];
                    binaryWriter.Write((double) preis.GetPreisanteil(1, 2));
                    binaryWriter.Write((double) preis.GetPreisanteil(2, 2));
                    binaryWriter.Write((double) preis.GetPreisanteil(3, 2));
                }
            }

            binaryWriter.Close();
        }
        catch (Exception e)
        {
            Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
        }
    }

    public void WriteOldPreistabelleCalc(PreistabelleCalc prt, Leistungsbuch lb)
    {
        WriteOldPreistabelleCalc(prt, lb, null);
    }

    /// <summary>
    /// Without a transaction, this takes the catalog lock and then the table lock, opens its own
    /// transaction, calls itself with it, and commits only when no error was recorded. With a
    /// transaction it writes one PR file for each distinct Leistungsgruppe that has prices.
    /// </summary>
    public void WriteOldPreistabelleCalc(PreistabelleCalc prt, Leistungsbuch lb, SharedFileTransaction transaction)
    {
        if (transaction == null)
        {
            // The catalog lock is taken before the table lock, the same order as in
            // WriteOldPreistabelleEst, so both methods acquire the two locks in one order.
            using (ResourceLockLease.Acquire(Path.Combine(Dc.ConfigSys.PathPrices, ".catalog.lock")))
            using (ResourceLockLease.Acquire(prt.LockPath))
            using (var ownedTransaction = new SharedFileTransaction(Dc.ConfigSys.PathPrices, SharedFileSession.ForDocument(prt), null,
                       ".ava-recovery-", null, RecoveryRetention.Document, default, false))
            {
                WriteOldPreistabelleCalc(prt, lb, ownedTransaction);
                if (Ae.IsSuccessful())
                    ownedTransaction.Commit(Ae.Ct);
            }

            return;
        }

        // Prices without a parent text are ignored; the Leistungsgruppen of the remaining prices
        // are listed once each.
        var usedLgs = prt.PreisDictionary.Where(pr => pr.ParentPt != null).Select(pr => pr.ParentPt.Leistungsgruppe)
                         .Distinct().ToList();

        foreach (var lg in usedLgs)
        {
            // The zero flag is decided per Leistungsgruppe and stored in the shared field, so
            // after the loop it holds the value for the last group.
            _writeUngeteiltePositionsWithZero = TextLeistungsbuch.ShouldZeroForUngeteiltePos(Dc, lb, lg, null,
            Ae);
            WritePrFile(lg, prt, lb, transaction);
        }
    }

    public void WriteOldPreistabelleEst(PreistabelleEst prt, Leistungsbuch lb)
    {
        WriteOldPreistabelleEst(prt, lb, null);
    }

    /// <summary>
    /// Same locking and commit pattern as the Calc overload. The Leistungsgruppen come from the
    /// table for the given Leistungsbuch, and each is written as a PR1 file in the price directory,
    /// since no project is passed.
    /// </summary>
    public void WriteOldPreistabelleEst(PreistabelleEst prt, Leistungsbuch lb, SharedFileTransaction transaction)
    {
        if (transaction == null)
        {
            using (ResourceLockLease.Acquire(Path.Combine(Dc.ConfigSys.PathPrices, ".catalog.lock")))
            using (ResourceLockLease.Acquire(prt.LockPath))
            using (var ownedTransaction = new SharedFileTransaction(Dc.ConfigSys.PathPrices, SharedFileSession.ForDocument(prt), null,
                       ".ava-recovery-", null, RecoveryRetention.Document, default, false))
            {
                WriteOldPreistabelleEst(prt, lb, ownedTransaction);
                if (Ae.IsSuccessful())
                    ownedTransaction.Commit(Ae.Ct);
            }

            return;
        }

        var usedLgs = prt.GetUsedLgs(lb);

        foreach (var lg in usedLgs)
        {
            _writeUngeteiltePositionsWithZero = TextLeistungsbuch.ShouldZeroForUngeteiltePos(Dc, lb, lg, null,
            Ae);
            WritePr1File(lg, prt, null, lb, transaction);
        }
    }

    /// <summary>
    /// Runs in two passes. With a transaction it only stages the target path, and the staging
    /// callback calls this method again with no transaction and the staged file as target. Without
    /// a transaction it writes the file directly.
    /// </summary>
    private void WritePrFile(string lg, PreistabelleCalc prt, Leistungsbuch lb, SharedFileTransaction transaction = null, string stagedPath = null)
    {
        // Starts empty so that an exception before the path is built is reported with an empty
        // path.
        var path = "";

        try
        {
            // Only prices whose parent text belongs to this Leistungsbuch and Leistungsgruppe are
            // written.
            var prsList = prt.PreisDictionary.Where(pr => pr.ParentPt != null && pr.ParentPt.Leistungsbuch == lb && pr.ParentPt.Leistungsgruppe == lg).ToList();
            // The file name is the upper-cased table name, the Leistungsbuch number, the
            // Leistungsgruppe and ".PR": table "abc", book "05" and group "12" give "ABC0512.PR".
            path = Path.Combine(Dc.ConfigSys.PathPrices, prt.Name.ToUpper() + lb.Nummer + lg + ".PR");
            if (transaction != null)
            {
                transaction.Stage(path, stagedFile =>
                {
                    WritePrFile(lg, prt, lb, null, stagedFile);
                    // The imported-file entry is built from the staged file but records the final
                    // path, so the registry points at the path the commit will produce.
                    Dc.Prt.UpdateImportedFile(new ImportedFile(stagedFile) { FilePath = path });
                }, replaceFile: false);
                return;
            }

            path = stagedPath ?? path;
            using (var outFile = new BinaryWriter(new FileStream(path, FileMode.Create, FileAccess.Write), Encoding.GetEncoding(850)))
            {
                // Header: an Int16 record count and the version characters, padded with NULs until
                // offset 38, where the first record starts.
                outFile.Write((short)prsList.Count);
                var s = " 7.12";
                outFile.Write(s.ToCharArray());
                while (outFile.BaseStream.Position < 38)
                {
                    outFile.Write('\0');
                }


                foreach (var preis in prsList)
                {
                    var pt = new Positionstext(preis.ParentPt);
                    if (_writeUngeteiltePositionsWithZero)
                        ConvertUtils.UngeteiltePositionAddZero(pt);

                    // Each record is the text index without the Leistungsbuch, forced to 14
                    // characters, followed by three price shares as doubles.
                    outFile.Write(ForceStringLength(pt.TextIndexWithoutLb, 14).ToCharArray());
                    outFile.Write((double) preis.GetPreisanteil(1, 2));
                    outFile.Write((double) preis.GetPreisanteil(2, 2));
                    outFile.Write((double) preis.GetPreisanteil(3, 2));
                }
            }

            // Only a direct write registers the file here; a staged write was already registered
            // inside the Stage callback.
            if (stagedPath == null)
            {
                Dc.Prt.UpdateImportedFile(new ImportedFile(path));
            }
        }
        catch (Exception e)
        {
            Ae.OnErrorFile(path, ErrorType.Error, e.Message);
        }
    }

    /// <summary>
    /// Chooses the estimate table for the project PR1 file: the selected one, otherwise the last
    /// selected name from the configuration, otherwise "LOKALSP". The table is then fetched by name
    /// with the Schaetzpreise type.
    /// </summary>
    private void WritePr1File(string lg, LvProjectData project, Leistungsbuch lb)
    {
        var prt = Dc.Prt.SelectedPreistabelleEst;
        if(prt == null )
        {
            var prtName = Dc.Config.LastSelectedSchaetzpreistabelle;
            if(string.IsNullOrEmpty(prtName))
                prtName = "LOKALSP";
            prt = Dc.Prt.GetPreistabelle(prtName, Preistabelle.Type.Schaetzpreise, true) as PreistabelleEst;
        }

        WritePr1File(lg, prt, project, lb);
    }
    /// <summary>
    /// Builds the list of estimate prices, then either stages the file through the transaction,
    /// with the same callback pattern as WritePrFile, or writes it directly. The project and table
    /// modes differ in path, header size, record layout and source of prices.
    /// </summary>
    private void WritePr1File(string lg, PreistabelleEst prt, LvProjectData project, Leistungsbuch lb, SharedFileTransaction transaction = null, string stagedPath = null)
    {
        var filePath = "";
        try
        {
            SchaetzDatenPreisCollection schaetzDatenPreisList;
            if (project != null)
            {
                filePath = Path.ChangeExtension(project.ProjektFilePathWork, ".pr1");
                // In project mode the file sits next to the project work file with extension .pr1,
                // and the prices are the project's own estimates turned into templates.
                schaetzDatenPreisList = project.ProjektSchaetzpreise.GetAllPreisesAsVorlage(Dc, Ae);
            }
            else
            {
                filePath = Path.Combine(Dc.ConfigSys.PathPrices, prt.Name.ToUpper() + lb.Nummer + lg + ".PR1");
                schaetzDatenPreisList = new SchaetzDatenPreisCollection();
                // In table mode every text of the Leistungsgruppe that has a unit first gets a
                // default template, and the table's prices then replace entries by TextIndex.
                // Texts without a table price are therefore still written, with default values.
                foreach (var posText in Dc.Ptm.GetLeistungsgruppe(lb, lg, false, Ae).Where(pos => EinheitClass.IsSet(pos.GetEinheit())))
                {
                    var vorlage = new SchaetzDatenPreisVorlage(posText);
                    schaetzDatenPreisList.Add(vorlage);
                }
                var prtPreise = prt.GetVorlagenPreiseFromLg(lb, lg);
                foreach (var preis in prtPreise)
                {
                    schaetzDatenPreisList[preis.ParentPt.TextIndex] = preis;
                }
            }

            // Looks up the Leistungsgruppe's own text by an empty position part; its short text
            // becomes the header designation, and it is empty when no text is found.
            var lgPt = Dc.Ptm.GetPositionstext(_p, new TextIndexClass(lb, lg, "", PosHerkunft.Standard), Ae);
            var lgBezeichnung = lgPt == null ? "" : lgPt.GetKurztext();

            if (transaction != null)
            {
                transaction.Stage(filePath, path =>
                {
                    WritePr1File(lg, prt, project, lb, null, path);
                    Dc.Prt.UpdateImportedFile(new ImportedFile(path) { FilePath = filePath });
                }, replaceFile: false);
                return;
            }

            filePath = stagedPath ?? filePath;
            using (var outFile = new BinaryWriter(new FileStream(filePath, FileMode.Create, FileAccess.Write), Encoding.GetEncoding(850)))
            {
                // The count written is the list size plus one. Entries that are not
                // SchaetzDatenPreisVorlage are counted but not written below.
                outFile.Write((short)(schaetzDatenPreisList.Count + 1));
                var version = project == null ? " 7.04".ToCharArray() : "20.10".ToCharArray();
                outFile.Write(version);
                // The designation is sized so the header, an Int16 count, five version characters
                // and the designation, totals 46 bytes in table mode and 109 bytes in project
                // mode.
                outFile.Write(ForceStringLength(lgBezeichnung, (project == null ? 46 : 109) - version.Length - 2).ToCharArray());

                foreach (var preis in schaetzDatenPreisList)
                {
                    var vorlage = preis as SchaetzDatenPreisVorlage;
                    if (vorlage != null)
                    {
                        var pt = new Positionstext(vorlage.ParentPt);
                        if (_writeUngeteiltePositionsWithZero)
                            ConvertUtils.UngeteiltePositionAddZero(pt);
                        // Project records start with the table name at 61 characters and the full
                        // text index at 14. Table records start with the index without the
                        // Leistungsbuch at 12 characters.
                        if (project != null)
                        {
                            outFile.Write(ForceStringLength(prt.Name, 61, true).ToCharArray());
                            outFile.Write(ForceStringLength(pt.TextIndex, 14).ToCharArray());
                        }
                        else
                        {
                            outFile.Write(ForceStringLength(pt.TextIndexWithoutLb, 12).ToCharArray());
                        }
                        var flag = ' ';

                        // First flag: 'V' when the text has no unit, otherwise a blank.
                        if (!EinheitClass.IsSet(pt.GetEinheit()))
                            flag = 'V';
                        outFile.Write(flag);
                        var flag2 = ' ';
                        if (pt.IsZusatzposition)
                            flag2 = 'Z';
                        // Second flag: 'Z' for a Zusatzposition and '+' for an Ergaenzung text.
                        // When both apply, '+' wins because it is assigned last.
                        if (pt.Herkunft == PosHerkunft.Ergaenzung)
                            flag2 = '+';
                        outFile.Write(flag2);
                        // Four doubles follow: mean index, mean total price, price spread and
                        // minimum price.
                        outFile.Write((double)preis.GetMittelIndexForOldSave());
                        outFile.Write((double)preis.MittelPreis.Gesamtpreis);
                        outFile.Write((double)preis.PreisStreuung);
                        outFile.Write((double)preis.GetMinPreis());
                    }
                }
            }
            if (stagedPath == null)
            {
                Dc.Prt.UpdateImportedFile(new ImportedFile(filePath));
            }
        }
        catch (Exception e)
        {
            Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
        }
    }

    /// <summary>
    /// Builds the ASVZ layout in memory: a head block, 26 variant group names, then one
    /// 94-character record per Zuordnungszeichen. It writes the result after an Int32 prefix.
    /// </summary>
    private void WriteAsvz(string filePath)
    {
        //ASVZ write

        var layoutString = new StringBuilder();
        long lengthCnt = 0;

        for (; lengthCnt < 3; lengthCnt++)
        {
            layoutString.Append('\0');
        }

        // The head is 3 NULs, this 8-character tag, and NULs up to character 97.
        layoutString.Append("FV23.000");
        lengthCnt += 8;

        for (; lengthCnt < 97; lengthCnt++)
        {
            layoutString.Append('\0');
        }

        // GetVarGrpNames always returns 26 entries, so the names bring the count to 97 + 26 × 94 =
        // 2541.
        var vgNames = GetVarGrpNames();
        foreach (var s in vgNames)
        {
            layoutString.Append(ForceStringLength(s, 94, true));
            lengthCnt += 94;
        }
        // Since the count is always 2541, the builder is cut to 2538 characters and the 26th name
        // keeps 91 of its 94. The count is not lowered, so from here it runs 3 ahead of the
        // builder's length.
        if (lengthCnt > 2538)
            layoutString.Remove(2538, layoutString.Length - 2538);

        while(lengthCnt < 2538)
        {
            layoutString.Append('\0');
            lengthCnt++;
        }

        // Each Zuordnungszeichen record holds the sign at 3 characters, the designation at 61 and
        // one character per variant group slot (26), which is 90 characters; NULs fill it to 94.
        // Only the difference from the record's own start is used, so the offset left by the cut
        // above does not change the record size.
        foreach (var zz in _p.Zuordnungszeichen)
        {
            var length = lengthCnt;

            layoutString.Append(ForceStringLength(zz.Zeichen, 3, true));
            lengthCnt += 3;
            layoutString.Append(ForceStringLength(zz.Bezeichnung, 61, true));
            lengthCnt += 61;
            var zzVarArray = GetZzVarArray(zz.Zeichen);
            foreach (var v in zzVarArray)
            {
                layoutString.Append(v);
                lengthCnt++;
            }

            while(lengthCnt < length + 94)
            {
                layoutString.Append('\0');
                lengthCnt++;
            }
        }

        try
        {
            using var file = new FileStream(filePath, FileMode.Create, FileAccess.Write);
            using var outFile = new BinaryWriter(file, Encoding.Default);

            // The Int32 prefix is flushed to the FileStream before the StreamWriter opens on the
            // same stream, so it stays ahead of the text.
            outFile.Write(23000);
            outFile.Flush();

            using var sw = new StreamWriter(file, Encoding.GetEncoding(850));
            // WriteLine adds a line break after the layout text.
            sw.WriteLine(layoutString);
            sw.Close();
        }
        catch (Exception e)
        {
            Ae.OnErrorFile(filePath, ErrorType.Fatal, e.Message);
        }
    }

    /// <summary>
    /// Puts each group's designation in the slot given by the first character of its number minus
    /// 65: group "A" goes to slot 0 and "C" to slot 2. A later group with the same letter
    /// overwrites the earlier one, and empty slots stay "".
    /// </summary>
    private string[] GetVarGrpNames()
    {
        var vgNames = new string[26];
        for (var i = 0; i < 26; i++)
            vgNames[i] = "";
        foreach (var vg in _vgCol)
        {
            var pos = Convert.ToInt32(vg.Nummer[0]) - 65;
            vgNames[pos] = vg.Bezeichnung;
        }

        return vgNames;
    }

    /// <summary>
    /// For one Zuordnungszeichen, each group's slot receives the first character of that group's
    /// value for the sign. The slot stays NUL when the group has no entry for the sign or the entry
    /// is empty.
    /// </summary>
    private char[] GetZzVarArray(string zz)
    {
        var zzVars = new char[26];
        for (var i = 0; i < 26; i++)
            zzVars[i] = '\0';
        foreach (var vg in _vgCol)
        {
            var pos = Convert.ToInt32(vg.Nummer[0]) - 65;
            if (vg.ZzVarDictionary.ContainsKey(zz))
                zzVars[pos] = vg.ZzVarDictionary[zz].Length == 0 ? '\0' : vg.ZzVarDictionary[zz][0];
        }

        return zzVars;
    }

    /// <summary>
    /// Keeps a void signature; the success result of TryWriteKgDefFile is dropped, and errors still
    /// reach ae.
    /// </summary>
    public void WriteKgDefFile(KostengruppenFileCollection files, AvaError ae)
    {
        TryWriteKgDefFile(files, ae);
    }

    /// <summary>
    /// Rewrites the cost-group files and KG.DEF as a single transaction under the KG.DEF lock.
    /// Errors go into a separate operation error object and are copied to ae in the finally block,
    /// so the caller sees them on every return path.
    /// </summary>
    public bool TryWriteKgDefFile(KostengruppenFileCollection files, AvaError ae,
        Dictionary<string, string> renames = null, IEnumerable<string> deletions = null)
    {
        var operationAe = ae.CreateOperation();
        var definitionPath = Path.Combine(Dc.ConfigSys.PathPrices, "KG.DEF");
        try
        {
            using (ResourceLockLease.Acquire(definitionPath + ".lock"))
            using (var transaction = new SharedFileTransaction(Dc.ConfigSys.PathPrices, null, null, ".ava-recovery-", null,
                       RecoveryRetention.SharedData, default, false))
            {
                foreach (var file in files)
                {
                    // One invalid designation returns false before anything is committed, so none
                    // of the files staged so far is written.
                    var bezResult = Validator.CheckKgFileBezeichnung(file.Bezeichnung, null, "KG-Definition schreiben");
                    if (!bezResult.IsEmpty())
                    {
                        operationAe.OnError(bezResult);
                        return false;
                    }

                    // Updated files are rewritten. Renamed files, keyed by their new path, are
                    // copied from the old path. Files missing on disk are written. Any other file
                    // is left untouched.
                    if (file.GotUpdated)
                    {
                        transaction.Stage(file.FilePath, path => WriteKgDictionary(path, file), replaceFile: false);
                    }
                    else if (renames != null && renames.TryGetValue(file.FilePath, out var sourcePath))
                    {
                        transaction.Stage(file.FilePath, path => File.Copy(sourcePath, path), replaceFile: false);
                    }
                    else if (!File.Exists(file.FilePath))
                    {
                        transaction.Stage(file.FilePath, path => WriteKgDictionary(path, file), replaceFile: false);
                    }
                }

                if (renames != null)
                {
                    // An old path from a rename is deleted unless a current file still uses that
                    // path, compared without regard to case.
                    foreach (var sourcePath in renames.Values.Distinct(StringComparer.OrdinalIgnoreCase))
                    {
                        if (!files.Any(file => file.FilePath.Equals(sourcePath, StringComparison.OrdinalIgnoreCase)))
                            transaction.StageDelete(sourcePath);
                    }
                }

                if (deletions != null)
                {
                    foreach (var path in deletions.Distinct(StringComparer.OrdinalIgnoreCase))
                        transaction.StageDelete(path);
                }

                // KG.DEF is staged last. It holds an Int16 file count, a 10-character version
                // field, and then 9 characters of designation and 3 of Gliederung for each file.
                transaction.Stage(definitionPath, path =>
                {
                    // CreateNew fails if the staged path already exists, so this callback needs a
                    // new target.
                    using var stream = new FileStream(path, FileMode.CreateNew, FileAccess.Write);
                    using var outFile = new BinaryWriter(stream, Encoding.GetEncoding(850));

                    outFile.Write(Convert.ToInt16(files.Count));
                    var recordString = new StringBuilder(ForceStringLength(" 8.00", 10, true));
                    foreach (var file in files)
                    {
                        recordString.Append(ForceStringLength(file.Bezeichnung, 9));
                        recordString.Append(ForceStringLength(file.GliederungString, 3));
                    }

                    outFile.Write(Encoding.Default.GetBytes(recordString.ToString()));
                });

                // Checks errors recorded by the staged writes before the commit, so a failed stage
                // never commits the rest.
                if (!operationAe.IsSuccessful())
                    return false;

                transaction.Commit(operationAe.Ct);
                // GotUpdated is cleared only after a successful commit, so a failed attempt leaves
                // the files marked for the next try.
                foreach (var file in files)
                    file.GotUpdated = false;
                return true;
            }
        }
        catch (Exception e)
        {
            ResourceFailure.FromException(definitionPath, ResourceOperation.Modify, e).Report(operationAe);
            // After a failure the shared resource state is invalidated so later accesses do not
            // rely on state from before the failure.
            ResourceAccess.Shared.Invalidate();
            return false;
        }
        finally
        {
            foreach (var error in operationAe.ErrorList)
                ae.OnError(error);
        }
    }

    /// <summary>
    /// Writes one line per cost group, with the number right-aligned in five columns. The width
    /// comes from the Gliederung: with a width of 3, number "123" gives two blanks, "123", a space
    /// and the designation.
    /// </summary>
    private static void WriteKgDictionary(string path, KostengruppenFile file)
    {
        using var stream = new FileStream(path, FileMode.CreateNew, FileAccess.Write);
        using var outFile = new StreamWriter(stream, Encoding.GetEncoding(850));

        var quersumme = KostengruppenFile.GetGliederungsQuersumme(file.Gliederung);

        foreach (var record in file.KgDictionary)
        {
            outFile.WriteLine(WriteBlanks(5 - quersumme) +
                              ForceStringLength(record.Nummer, quersumme) +
                              " " + record.Bezeichnung);
        }

        // The file ends with a line holding only U+001A after the last record.
        outFile.WriteLine("\u001A");
    }

    public static void WriteGeneralLbdef(string filePath, AvaError ae, Leistungsbuch replacement = null)
    {
        WriteGeneralLbdef(filePath, ae, replacement, null);
    }

    /// <summary>
    /// Writes the general Leistungsbuch definition: every book in Globals.LbDictionary except the
    /// excluded one, compared by reference, with the replacement used wherever its number matches.
    /// The replacement is added when no book has its number.
    /// </summary>
    public static void WriteGeneralLbdef(string filePath, AvaError ae, Leistungsbuch replacement,
                                         Leistungsbuch excluded)
    {
        try
        {
            // FileShare.ReadWrite lets other handles open the file while it is written.
            var outFile =
                new BinaryWriter(
                    new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite),
                    Encoding.GetEncoding(850));
            var lbList = Globals.LbDictionary.Where(item => item != excluded).ToList();
            if (replacement != null && lbList.All(item => item.Nummer != replacement.Nummer))
                lbList.Add(replacement);
            outFile.Write(Convert.ToInt16(lbList.Count));
            // Header: an Int16 count plus 68 characters, 70 bytes in total. That is the same
            // length as each general record from SetGeneralLbRecord.
            var dummy = ForceStringLength(" 8.00", 68, true);
            outFile.Write(dummy.ToCharArray());
            foreach (var lb in lbList)
                outFile.Write(SetGeneralLbRecord(replacement?.Nummer == lb.Nummer ? replacement : lb, true).ToCharArray());

            outFile.Close();
        }
        catch (Exception e)
        {
            ae.OnErrorFile(filePath, ErrorType.Fatal, e.Message);
        }
    }

    /// <summary>
    /// Writes a specific definition: an 88-character book record, then four Kenndaten blocks, each
    /// appended by reopening the file, in the order main, precede, Ergaenzung and Ergaenzung
    /// precede.
    /// </summary>
    public static void WriteSpecificLbdef(string filePath, Leistungsbuch lb, AvaError ae)
    {
        try
        {
            var outFile = new StreamWriter(new FileStream(filePath, FileMode.Create, FileAccess.Write),
                                           Encoding.Default);

            var s = SetGeneralLbRecord(lb, false);

            outFile.Write(ForceStringLength(s, 88, true));
            // The writer must be closed here so the record is on disk before the appending writers
            // open the file.
            outFile.Close();
            // Each block reports its own errors to ae inside WriteLbKenndatenRecord, so failures
            // there do not reach the catch below.
            WriteLbKenndatenRecord(filePath, lb.Kenndaten, ae);
            WriteLbKenndatenRecord(filePath, lb.KenndatenLbPrecede, ae);
            WriteLbKenndatenRecord(filePath, lb.KenndatenErgaenzungsLb, ae);
            WriteLbKenndatenRecord(filePath, lb.KenndatenErgaenzungsLbPrecede, ae);
        }
        catch (Exception e)
        {
            ae.OnErrorFile(filePath, ErrorType.Fatal, e.Message);
        }
    }

    /// <summary>
    /// Builds one record. The general form has number 2, NUL 3, designation 43, NUL 2, Gliederung
    /// 7, NUL 2, Kennung 2, date 6, fill 2 and Art 1, 70 characters. The specific form has number
    /// 2, designation 60, Gliederung 7, Kennung 2 and twice a 2-NUL gap plus date 6, 87 characters.
    /// </summary>
    private static string SetGeneralLbRecord(Leistungsbuch lb, bool general)
    {
        var sb = new StringBuilder(ForceStringLength(lb.Nummer, 2, true));
        if (general)
        {
            sb.Append(WriteZeroes(3));
            sb.Append(ForceStringLength(lb.Kenndaten.Bezeichnung, 43, true));
            sb.Append(WriteZeroes(2));
        }
        else
        {
            sb.Append(ForceStringLength(lb.Kenndaten.Bezeichnung, 60, true));
        }

        sb.Append(ForceStringLength(lb.Structure.Gliederung, 7, true));
        if(general)
            sb.Append(WriteZeroes(2));
        sb.Append(ForceStringLength(lb.Kenndaten.LbKennung, 2, true));

        if (general)
        {
            sb.Append(ForceStringLength(lb.Kenndaten.VersionsDatum.ToDateString6(), 6, true));
            sb.Append(ForceStringLength("", 2, true));
            sb.Append(ForceStringLength(lb.Art, 1, true));
        }
        else
        {
            sb.Append(WriteZeroes(2));
            sb.Append(ForceStringLength(lb.Kenndaten.VersionsDatum.ToDateString6(), 6, true));
            sb.Append(WriteZeroes(2));
            sb.Append(ForceStringLength(lb.Kenndaten.VersionsDatum.ToDateString6(), 6, true));
        }

        return sb.ToString();
    }

    /// <summary>
    /// Appends one Kenndaten block in three passes, each closed before the next opens so the bytes
    /// stay in order: code page 850 text, then binary version and date, then Encoding.Default text.
    /// </summary>
    private static void WriteLbKenndatenRecord(string filePath, LeistungsbuchKenndaten lbkd, AvaError ae)
    {
        try
        {
            var outFile =
                new StreamWriter(new FileStream(filePath, FileMode.Append, FileAccess.Write),
                                 Encoding.GetEncoding(850));
            // A missing block is written as an empty LeistungsbuchKenndaten, so all four blocks
            // always appear and the file layout stays fixed.
            lbkd ??= new LeistungsbuchKenndaten();

            // Designation 60, the contact block from SetContact, then the Kennung at 10.
            outFile.Write(ForceStringLength(lbkd.Bezeichnung, 60, true));

            outFile.Write(SetContact(lbkd.HerausgeberFirma, lbkd.HerausgeberPerson));

            outFile.Write(ForceStringLength(lbkd.LbKennung, 10, true));

            outFile.Close();

            var lbBinaryWriter = new BinaryWriter(new FileStream(filePath, FileMode.Append, FileAccess.Write));
            lbBinaryWriter.Seek(0, SeekOrigin.End);
            // Binary part: Int32 version number, then day, month and year as Int16 when the date
            // is valid, or 6 zero bytes otherwise, then Int16 1.
            lbBinaryWriter.Write(Convert.ToInt32(lbkd.VersionsNummer));
            if (lbkd.VersionsDatum.IsValid())
            {
                lbBinaryWriter.Write(Convert.ToInt16(lbkd.VersionsDatum.ToDateTime().Day));
                lbBinaryWriter.Write(Convert.ToInt16(lbkd.VersionsDatum.ToDateTime().Month));
                lbBinaryWriter.Write(Convert.ToInt16(lbkd.VersionsDatum.ToDateTime().Year));
            }
            else
            {
                lbBinaryWriter.Write(new byte[6]);
            }

            lbBinaryWriter.Write(Convert.ToInt16(true));
            lbBinaryWriter.Close();

            var lbTextWriter = new StreamWriter(new FileStream(filePath, FileMode.Append, FileAccess.Write),
                                                Encoding.Default);
            // Download URL at 256 characters and partial-edition designation at 60 end the block.
            lbTextWriter.Write(ForceStringLength(lbkd.DownloadUrl, 256, true));
            lbTextWriter.Write(ForceStringLength(lbkd.BezTeilausgabe, 60, true));
            lbTextWriter.Close();
        }
        catch (Exception e)
        {
            ae.OnErrorFile(filePath, ErrorType.Fatal, e.Message);
        }
    }

    /// <summary>
    /// Setzt den String für ein Kenndaten-Eintrag in der IDA-Datei (in Hinsicht auf den persönlichen Ansprechpartner).
    /// </summary>
    /// <param name="kiF">Firmenname</param>
    /// <param name="kiP">Personenname</param>
    /// <returns>String für einen Kenndatensatz (HLK) der Leistungsbuchdatei (IDA).</returns>
    private static string SetContact(ContactInfoFirma kiF, ContactInfoPerson kiP)
    {
        // The block is a presence flag, the firm name at 60 and an address, then a presence flag,
        // last name 60, first name 60 and an address. With 610-character addresses this is 1402
        // characters.
        var sb = new StringBuilder();

        // Kenndaten Herausgeber des Leistungsbuches (Firma)
        sb.Append(kiF.IsEmpty() ? Convert.ToChar(0) : Convert.ToChar(1));
        sb.Append(ForceStringLength(kiF.FirmenName, 60, true));
        sb.Append(SetCommunication(kiF.Adressdaten));

        // Persönliche Kenndaten des Bearbeiters
        sb.Append(kiP.IsEmpty() ? Convert.ToChar(0) : Convert.ToChar(1));
        sb.Append(ForceStringLength(kiP.Nachname, 60, true));
        sb.Append(ForceStringLength(kiP.Vorname, 60, true));
        sb.Append(SetCommunication(kiP.Adressdaten));
        return sb.ToString();
    }

    /// <summary>
    /// A null address is written as an empty one. The leading character is always 1, whether or not
    /// fields are set, so the block is always 610 characters.
    /// </summary>
    private static string SetCommunication(Address x)
    {
        var sb = new StringBuilder("");
        if (x == null)
            x = new Address();
        sb.Append(Convert.ToChar(1));
        sb.Append(ForceStringLength(x.Strasse, 60, true));
        sb.Append(ForceStringLength(x.Ort, 60, true));
        sb.Append(ForceStringLength(x.Postleitzahl, 10, true));
        sb.Append(ForceStringLength(x.Land, 3, true));
        sb.Append(ForceStringLength(x.TelefonNummer, 30, true));
        sb.Append(ForceStringLength(x.FaxNummer, 30, true));
        sb.Append(ForceStringLength(x.EmailAdresse, 80, true));
        sb.Append(ForceStringLength(x.WebsiteAdresse, 256, true));
        sb.Append(ForceStringLength(x.Zusatzinfo, 80, true));

        return sb.ToString();
    }

    public void WriteElemente(string filePath, ElementCollection elementeDictionary)
    {
        // Returns before opening the file, so with no elements no ELEMENTE file is created or
        // truncated.
        if (elementeDictionary.Count == 0) return;
        try
        {
            var outFile = new StreamWriter(new FileStream(filePath, FileMode.Create, FileAccess.Write), Encoding.GetEncoding(850));
            outFile.WriteLine("LB");
            outFile.WriteLine();//Unbekannt leer
            // The parse parameters are built once and reused to convert each element description
            // to the OEM text form.
            var parseParams = new ParseParams(new Logics.Parser.IRefItem("Elementbeschreibung"), Ae);
            foreach (var element in elementeDictionary)
            {
                var elementString = "LB";
                // Element lines start "LB" with the name at 13 characters. The description, split
                // into 42-character portions, starts at column 20, and the base value's
                // one-character code goes at column 84.
                elementString += ForceStringLength(element.Name, 13);
                var beschreibungsList = ConvertUtils.SplitTextToLinePortions(AvaText.Global.InternalToOemMemo(element.Beschreibung, parseParams), 42);
                // The description goes on the LB line when it is set or when a base value is
                // set. Its second line, if any, is written as an LT line.
                if ((beschreibungsList.Count > 0 && !string.IsNullOrEmpty(beschreibungsList[0])) || !element.Grundwert.Equals(Massencode.None))
                {
                    elementString = ForceStringLength(elementString, 20);
                    elementString += ForceStringLength(beschreibungsList.FirstOrDefault(), 42);
                    if (!element.Grundwert.Equals(Massencode.None))
                    {
                        elementString = ForceStringLength(elementString, 84);
                        elementString += ForceStringLength(element.Grundwert.ShortDisplay, 1);
                    }
                }
                outFile.WriteLine(elementString);

   

                // Only the second description portion is written, as an LT line; any further
                // portions are dropped.
                if (beschreibungsList.Count > 1)
                {
                    outFile.WriteLine("LT" + WriteBlanks(2) + ForceStringLength(beschreibungsList[1], 43));
                }

                // Each position line holds "PO", the text index at 14 characters (with the zero
                // added to a copy), the factor with three decimals right-aligned in 13 columns,
                // and then the reference.
                foreach (var position in element.Positions)
                {
                    var posString = "PO";
                    var textIndex = new TextIndexClass((TextIndexClass)position.ParentPt);
                    if (_writeUngeteiltePositionsWithZero)
                        ConvertUtils.UngeteiltePositionAddZero(textIndex);
                    posString += ForceStringLength(textIndex.TextIndex, 14);
                    posString += ForceStringLengthFront(DecimalToString(position.Faktor, 3), 13);
                    posString += position.Reference;
                    outFile.WriteLine(posString);
                    
                }
                // A blank line closes each element block.
                outFile.WriteLine();
                
            }
            outFile.Close();
        }
        catch (Exception e)
        {
            Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
        }
    }
    
    /// <summary>
    /// Writes the ATE binary file as 150-byte records: a head record, one group record the first
    /// time each Hauptgruppe/Obergruppe pair with an Obergruppe appears, and one record per
    /// inserted element.
    /// </summary>
    private void WriteAte(string filePath, InsertedElementCollection insertedElementeList)
    {
        short nGld = 0, nLBs = 0;
        int nMultipleId = 0;
        short nGrundwert = 19100;
        var szLb = new char[3];
        var szFill = new char[29];
        var dMult = new[] { 1d, 1d, 1d, 1d, 1d, 1d, 1d, 1d, 1d, 1d, 1d };
        var szHgog = new char[5];
        var szElement = new[]
            { 'E', 'L', 'F', 'V', '1', '9', '.', '1', '0', '0', '\0', '\0', '\0', '\0', '\0' };
        try
        {
            var outFile =
                new BinaryWriter(new FileStream(filePath, FileMode.Create), Encoding.GetEncoding(850));

            // The head record's first multiplier is 0 and the other ten stay 1; its name field is
            // the preset tag, and the book and group fields are NUL.
            dMult[0] = 0;
            WriteAteRecord(outFile, nGld, nLBs, nMultipleId, nGrundwert, szLb, szFill, dMult, szHgog, szElement);
            var hgogList = new List<string>();
            foreach (var element in insertedElementeList)
            {
                // The key is the parent Hauptgruppe number and the Obergruppe number at 2
                // characters each, forced to 5. Elements without an Obergruppe get only blanks and
                // never a group record.
                var hgog = ForceStringLength(ForceStringLength(element.Obergruppe != null && element.Obergruppe.HauptgruppeParent != null ? element.Obergruppe.HauptgruppeParent.Nummer : "", 2) + ForceStringLength(element.Obergruppe != null ? element.Obergruppe.Nummer : "", 2), 5, true);

                szHgog = hgog.ToCharArray();
                szLb = ForceStringLength(element.BaseElement.Leistungsbuch.Nummer, 3, true).ToCharArray();
                if (!hgogList.Contains(hgog) && element.Obergruppe != null)
                {
                    // The group record has an empty 15-character name, base value -1 and level 2,
                    // and it shares the element's book and group fields.
                    szElement = new char[15];
                    nGrundwert = -1;
                    nGld = 2;
                    WriteAteRecord(outFile, nGld, nLBs, nMultipleId, nGrundwert, szLb, szFill, dMult, szHgog, szElement);
                    hgogList.Add(hgog);
                }

                nGld = 3;
                nGrundwert = (short)element.BaseElement.Grundwert.Value;
                szElement = ForceStringLength(element.BaseElement.Name, 15, true).ToCharArray();
                // Multiplier 0 is the element's quantity, and the element's ratios are copied into
                // slots 1 and up. The array is reused across elements, so slots beyond the current
                // ratios keep their earlier values.
                dMult[0] = Convert.ToDouble(element.Menge);
                element.BaseElement.MRatios.ToArray().CopyTo(dMult, 1);
                WriteAteRecord(outFile, nGld, nLBs, nMultipleId, nGrundwert, szLb, szFill, dMult, szHgog, szElement);
            }
            outFile.Close();
        }
        catch (Exception e)
        {
            Ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
        }
    }


    /// <summary>
    /// Writes the fields in this order: level, book count, multiple id, book 3, group 5, name 15,
    /// base value, 11 doubles, fill 29. That is 150 bytes when every char array has its expected
    /// length and dMult has at least 11 entries.
    /// </summary>
    private static void WriteAteRecord(BinaryWriter bw, short nGld, short nLBs, int nMultipleId, short nGrundwert, char[] szLb, char[] szFill,
        double[] dMult, char[] szHgog, char[] szElement)
    {
        bw.Write(nGld);
        bw.Write(nLBs);
        bw.Write(nMultipleId);
        bw.Write(szLb);
        bw.Write(szHgog);
        bw.Write(szElement);
        bw.Write(nGrundwert);
        for (var i = 0; i < 11; i++)
        {
            bw.Write(dMult[i]);
        }

        bw.Write(szFill);
    }


    /// <summary>
    /// Writes the MIO text file: "INPUT", the project and LV name, two blank lines, "%Positionen",
    /// one line per position with a unit, then "%%". It is static and computes its own zero flag,
    /// so it needs no instance and does not touch the shared field.
    /// </summary>
    public static void WriteMio(DataControl dc, LvProjectData p, string filePath, AvaError ae)
    {
        try
        {
            var writeUngeteiltePositionsWithZero = ConvertUtils.ShouldSetUngeteiltePositionToZero(dc, p, ae);
            var outFile = new StreamWriter(new FileStream(filePath, FileMode.Create, FileAccess.Write), Encoding.GetEncoding(850));
            outFile.WriteLine("INPUT");
            if (!string.IsNullOrEmpty(p.Id.Name))
                outFile.Write(p.Id.Name + " - ");
            outFile.WriteLine(p.Id.LeistungsverzeichnisName + " ");
            outFile.WriteLine();
            outFile.WriteLine();
            outFile.WriteLine("%Positionen");
            foreach (var pos in p.Positions)
            {
                if (pos is LeistungsPosition lp)
                {

                    var posCopy = new LeistungsPosition(lp);
                    if (writeUngeteiltePositionsWithZero)
                        ConvertUtils.UngeteiltePositionAddZero(posCopy);
                    // The unit is checked on the original position, but the line is built from the
                    // copy with the zero added.
                    if(EinheitClass.IsSet(lp.Einheit))
                        outFile.WriteLine(GetMioPosLine(posCopy));
                }
            }
            outFile.WriteLine("%%");
            outFile.Close();
        }
        catch (Exception e)
        {
            ae.OnErrorFile(filePath, ErrorType.Error, e.Message);
        }
    }

    /// <summary>
    /// The fields are separated by backticks: index 15, empty 2, Stichwort 60, empty 2, unit in
    /// A2063 form at 4, empty 2, 'Z' flag, empty 2, 'R' flag, then a closing backtick and a
    /// trailing space.
    /// </summary>
    private static string GetMioPosLine(LeistungsPosition lp)
    {
        var sb = new StringBuilder();
        sb.Append('`' + ForceStringLength(lp.PosIndexWithoutLbWithFrontBlanks, 15));
        sb.Append('`' + ForceStringLength("", 2));
        sb.Append('`' + ForceStringLength(lp.Stichwort, 60));
        sb.Append('`' + ForceStringLength("", 2));
        sb.Append('`' + ForceStringLength(EinheitClass.ToString(lp.Einheit, Norm.A2063), 4));
        sb.Append('`' + ForceStringLength("", 2));
        sb.Append('`' + (lp.IsZusatzposition ? "Z" : " "));
        sb.Append('`' + ForceStringLength("", 2));
        sb.Append('`' + (lp.IsRegiePosition ? "R" : " ") + '`');
        sb.Append(' ');
        return sb.ToString();
    }

    /// <summary>
    /// Right-aligns the integer part within nine columns after the code, then writes the number
    /// with two decimals, and puts the unit at column 16 when given. For "MA", 12.5 and unit "m2":
    /// 7 blanks, "12.50", padding to 16, then "m2".
    /// </summary>
    private static string ParseNumberTheOldWay(string code, decimal number, string einheit)
    {
        var sb = new StringBuilder(code);
        var intNumber = (int)number;
        for (var i = intNumber.ToString().Length; i < 9; i++)
        {
            sb.Append(' ');
        }
        sb.Append(DecimalToString(number, 2));
        if (!string.IsNullOrEmpty(einheit))
        {
            FillStringBuilderStringToLength(ref sb, 16);
            sb.Append(einheit);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Always writes 14 bytes: an Int16 validity flag, 1 or 0, then Int32 day, month and year,
    /// which are all 0 for an invalid date.
    /// </summary>
    private static void WriteAvaDateInLongBinaryWriter(BinaryWriter bw, AvaDateTime aDate)
    {
        int tYear = 0, tMonth = 0, tDay = 0;

        if (aDate.IsValid())
        {
            bw.Write((short)1);
            var time = aDate.ToDateTime();
            tYear = time.Year;
            tMonth = time.Month;
            tDay = time.Day;
        }
        else
        {
            bw.Write((short)0);
        }
        bw.Write(tDay);
        bw.Write(tMonth);
        bw.Write(tYear);
    }

    /// <summary>
    /// Left-pads to the length and keeps only the first characters of longer input. With length 13,
    /// "2.500" gets 8 leading blanks, and a 15-character string loses its last two characters. Zero
    /// mode pads with NUL instead of blanks.
    /// </summary>
    private static string ForceStringLengthFront(string s, int length, bool zeroMode = false)
    {
        if (s == null)
            s = "";
        var sb = new StringBuilder("");

        for (var i = 0; i < length; i++)
            if (i > s.Length - 1)
                sb.Insert(0, zeroMode ? "\0" : " ");
            else sb.Append(s[i]);
        return sb.ToString();
    }

    private static string WriteBlanks(int count)
    {
        var sb = new StringBuilder("");
        sb.Append(' ', count);
        return sb.ToString();
    }
    private static string WriteZeroes(int count)
    {
        var sb = new StringBuilder("");
        sb.Append('\0', count);
        return sb.ToString();
    }

    /// <summary>
    /// Formats with '.' as decimal separator, no group separator and a fixed number of decimals,
    /// independent of the current culture: 1234.5 with 2 digits gives "1234.50".
    /// </summary>
    private static string DecimalToString(decimal d, int digits)
    {
        var ni = new System.Globalization.NumberFormatInfo
        {
            NumberDecimalSeparator = ".",
            NumberDecimalDigits = digits,
            NumberGroupSeparator = ""
        };
        return d.ToString("N", ni);
    }

    /// <summary>
    /// Pads with blanks up to the length but never shortens, so text already past the column stays
    /// and moves later fields right.
    /// </summary>
    private static void FillStringBuilderStringToLength(ref StringBuilder sb, int desiredLength)
    {
        while (sb.Length < desiredLength)
        {
            sb.Append(WriteBlanks(1));
        }
    }
}
