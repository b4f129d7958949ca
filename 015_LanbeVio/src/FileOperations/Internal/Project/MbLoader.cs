/*
 * Reads a quantity-calculation XML file into a Mengenberechnung of type Ausschreibung, line by
 * line in file order. Run loads the file, calls the base version check, and dispatches each root
 * child by element name to a reader that builds one line object. Only lines that are not empty are
 * added. Most readers are public static helpers that take the file path and AvaError explicitly so
 * they can be reused. All of them report unknown child elements and failed lookups through
 * AvaError rather than stopping the load. The instance readers also use the shared LvProjectData,
 * which ReadPosition can change by adding missing AKZ entries.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Project;

using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace LanbeVio.FileOperations.Internal.Project;

public class MbLoader : XmlLoader
{
    /// <summary>
    /// Project the file is read against: it supplies the positions, the AKZ collection (which this
    /// loader may add to) and the inserted elements used to resolve references.
    /// </summary>
    private LvProjectData bfv;
    /// <summary>
    /// Start and step values for line numbering. They are seeded from Globals and replaced if the
    /// file contains the matching elements.
    /// </summary>
    public int LineStart;
    public int LineJump;

    public MbLoader(LvProjectData p, string filePath, AvaError ae) : base(filePath, ae)
    {
        bfv = p;
        LineStart = Globals.MbLineStart;
        LineJump = Globals.MbLineJump;
    }

    /// <summary>
    /// Returns null when the file does not exist or has no root element. Otherwise it returns the
    /// collection, which may be empty when every line was empty or unknown.
    /// </summary>
    public Mengenberechnung Run()
    {
        var r = new Mengenberechnung(MbType.Ausschreibung);
        // Most recent non-empty Position read. Zwischensumme lines need it to be set.
        MblPosition? lastPosition = null;

        if (!File.Exists(FilePath))
            return null;

        Doc = XDocument.Load(FilePath);
        if (Doc.Root == null)
            return null;

        // Runs before any element is read. GetVersion below supplies 1.5 as this loader's version.
        VersionOkOrException();

        foreach (var childEl in Doc.Root.Elements())
        {
            var elementName = childEl.Name.ToString();
            switch (elementName)
            {
                case "LineStart":
                case "Startzeile":
                    // Both element names set the same field. If several such elements appear, the
                    // last one in file order wins.
                    LineStart = ReadInt(childEl);
                    break;

                case "LineJump":

                case "Zeilensprung":
                    LineJump = ReadInt(childEl);
                    break;

                case "Position":
                    // Cleared before reading, so an empty Position also clears the link from any
                    // earlier Position. Titel, Kommentar and formula lines in between leave it
                    // unchanged.
                    lastPosition = null;

                    var pos = ReadPosition(childEl);
                    if (pos.IsEmpty())
                        break;

                    r.Add(pos);
                    lastPosition = pos;
                    break;

                case "Titel":
                    var titel = ReadTitel(childEl);
                    if (titel.IsEmpty())
                        break;

                    r.Add(titel);
                    break;

                case "Kommentar":
                    var comment = ReadKommentar(childEl, FilePath, Ae);
                    if (comment.IsEmpty())
                        break;
                    r.Add(comment);
                    break;

                case "Formel":
                    // Formel is parsed inline rather than through a static reader. Children that
                    // ReadFormelContent does not recognise are reported through the instance
                    // AddUnknownNodeError.
                    var f = new MblFormel(true);
                    foreach (var formelChildEl in childEl.Elements())
                        if (!ReadFormelContent(formelChildEl, f, FilePath, Ae)) AddUnknownNodeError(formelChildEl);
                    if (f.IsEmpty())
                        break;
                    r.Add(f);

                    break;

                case "FormelFrei":
                    var ff = ReadFreieFormula(childEl, FilePath, Ae);
                    if (ff.IsEmpty())
                        break;
                    r.Add(ff);

                    break;

                case "Hilfsberechnung":
                    var h = ReadHilfsberechnung(childEl, FilePath, Ae);
                    if (h.IsEmpty())
                        break;
                    r.Add(h);

                    break;

                case "ElementFormel":
                    // Element references are resolved against the project's inserted elements, so
                    // that collection must be filled before Run.
                    var ef = ReadElementFormel(childEl, bfv.InsertedElementCol, FilePath, Ae);
                    if (ef.IsEmpty())
                        break;
                    r.Add(ef);

                    break;

                case "Zwischensumme":
                case "Zwischenergebnis":
                    var zs = ReadZwischensumme(childEl, FilePath, Ae);
                    if (zs.IsEmpty())
                        break;
                    // Example: Position (non-empty), Titel, Zwischensumme keeps the Zwischensumme.
                    // An empty Position followed by a Zwischensumme logs a DebugWarning keyed
                    // "Z0012" for LineNumber 12 and drops the line.
                    if (lastPosition == null)
                    {
                        Ae.OnError($"Z{zs.LineNumber:0000}", ErrorType.DebugWarning,
                            "Zeile ignoriert da zu keiner Position zugehörig");
                        break;
                    }
                    r.Add(zs);
                    break;

                default:
                    AddUnknownNodeError(childEl);
                    break;
            }
        }

        return r;
    }

    /// <summary>
    /// Builds a comment line from its children through ReadKommentarContent. Unknown children are
    /// reported and skipped, so the result may be empty.
    /// </summary>
    public static MblKommentar ReadKommentar(XElement el, string filePath, AvaError ae)
    {
        var constructionDiaryComment = new MblKommentar();
        foreach (var childEl in el.Elements())
            if (!ReadKommentarContent(childEl, constructionDiaryComment, filePath, ae)) ae.AddUnknownNodeError(childEl, filePath);
        return constructionDiaryComment;
    }

    protected override decimal GetVersion() => 1.5m;


    /// <summary>
    /// Fills a position through ReadPositionContent. After every child it recognises, it also
    /// checks the position's current AKZ against the project.
    /// </summary>
    private MblPosition ReadPosition(XElement el)
    {
        var p = new MblPosition();
        foreach (var childEl in el.Elements())
            if (ReadPositionContent(childEl, bfv.Positions, p, FilePath, Ae))
            {
                // The check runs after each recognised child, not only after the AKZ element, so
                // it sees whatever AKZ has been set so far.
                var s = p.GetAkz(false);
                if (!string.IsNullOrEmpty(s))
                {
                    if (!bfv.AkzCol.Contains(s))
                    {
                        // An AKZ not found in the project is reported as a Warning. It is then
                        // added with both Number and Bezeichnung set to the AKZ text, so the line
                        // can still refer to it.
                        Ae.OnError(p.GetPrintText(), ErrorType.Warning, "In Mengenberechnung verwendetes AKZ {0} existiert nicht im LV und wird hinzugefügt", [s]);
                        bfv.AkzCol.Add(new AuswertungsKennZeichen
                        {
                            Number = s,
                            Bezeichnung = s
                        });
                    }
                }
            }
            else Ae.AddUnknownNodeError(childEl, FilePath);
        return p;
    }

    /// <summary>
    /// Returns true when the element name is handled, including CorrectionLine, which is accepted
    /// and ignored. It returns false for unknown names so that callers can report them.
    /// </summary>
    public static bool ReadPositionContent(XElement childEl, PositionCollection positions, MblPosition position, string filePath, AvaError ae)
    {
        switch (childEl.Name.ToString())
        {
            case "LineNumber":
                position.LineNumber = ReadInt(childEl, filePath, ae);
                break;

            #region Reference

            // The three reference names are handled the same way: each looks up the element text
            // as a key in the given positions.
            case "PosRef":
            case "AbreRef":
            case "LpRef":
                {
                    var lp = childEl.Value;
                    if (positions.Contains(lp))
                    {
                        position.SetPosRef(positions[lp]);
                        break;
                    }
                    // When the position is not found, a Warning is logged under the Z-prefixed
                    // line number. The raw key is kept in ImportedPositionIndex so that the
                    // reference text is not lost.
                    ae.OnError($"Z{position.LineNumber:0000}", ErrorType.Warning,
                            "In Mengenberechnung referenzierte Position (" + lp +
                            ") nicht gefunden!");
                    // The warning uses LineNumber as set so far, so it shows 0000 when the
                    // reference comes before the LineNumber element.
                    position.ImportedPositionIndex = lp;
                    break;
                }
            #endregion

            case "AkzRef": case "AkzNumber": case "Akz":
                position.SetAkz(childEl.Value);
                break;

            case "Leistungzeitraum": case "Lz":
                position.SetLz(childEl.Value);
                break;

            case "TsrNumber": case "Tsr":
                position.SetTsrNumber(ReadInt(childEl, filePath, ae));
                break;

            case "PosResult":
                position.SetResult(ReadDecimal(childEl, filePath, ae));
                break;

            case "Var": case "Variable":
                position.SetVar(childEl.Value);
                break;

            case "ImportedPositionIndex":
                position.ImportedPositionIndex = childEl.Value;
                break;

            case "CorrectionLine":
                break;

            default:
                return false;
        }

        return true;
    }

    /// <summary>
    /// Uses the instance ReadInt/ReadBool overloads, which take no path or error sink. Unknown
    /// children go to the instance error method.
    /// </summary>
    private MblTitel ReadTitel(XElement el)
    {
        var t = new MblTitel();
        foreach (var childEl in el.Elements())
            switch (childEl.Name.ToString())
            {
                case "LineNumber":
                    t.LineNumber = ReadInt(childEl);
                    break;
                case "TitleNumber":
                    t.TitleNumber = childEl.Value;
                    break;
                case "Title":
                    t.Title = childEl.Value;
                    break;
                case "Collapsed":
                    t.Collapsed = ReadBool(childEl);
                    break;


                default:
                    AddUnknownNodeError(childEl);
                    break;
            }
        return t;
    }
    /// <summary>
    /// Same contract as ReadPositionContent: true for handled names, false for unknown ones.
    /// </summary>
    public static bool ReadKommentarContent(XElement childEl, MblKommentar mbl, string filePath, AvaError ae)
    {
        switch (childEl.Name.ToString())
        {
            case "LineNumber":
                mbl.LineNumber = ReadInt(childEl, filePath, ae);
                break;

            case "Comment":
                mbl.Comment = ReadMultilineString(childEl);
                break;

            case "KType":
                // Writes the parsed enum straight into the KType field through the out parameter.
                ReadEnum(childEl, out mbl.KType, filePath, ae);
                break;

            case "Ia":
                // A null result from ReadImage is replaced with a new ImageAttributes, so Ia ends
                // up non-null after this element.
                mbl.Ia = ReadImage(childEl, filePath, ae) ?? new ImageAttributes();
                break;

            case "CorrectionLine":
                break;

            default:
                return false;
        }
        return true;
    }

    public static bool ReadFormelContent(XElement childEl, MblFormel formel, string filePath, AvaError ae)
    {
        switch (childEl.Name.ToString())
        {
            case "LineNumber":
                formel.LineNumber = ReadInt(childEl, filePath, ae);
                break;

            case "Formula":
                // A conversion failure is reported through SendError and leaves Formula as it was,
                // so the rest of the line is still read.
                try { formel.Formula = ProjectLoader.ConvertToRightFormula(childEl); }
                catch (Exception ex) { SendError(ae, filePath, ex.Message); }
                break;

            case "FormulaResult":
                formel.FormulaResult = ReadDecimal(childEl, filePath, ae);
                break;

            case "Variable":
                formel.SetVar(childEl.Value);
                break;

            case "Comment":
                formel.Comment = ReadMultilineString(childEl);
                break;

            case "CorrectionLine":
                break;

            default:
                return false;
        }

        return true;
    }


    /// <summary>
    /// Same pattern as ReadKommentar: collect recognised children and report the others.
    /// </summary>
    public static MblHilfsberechnung ReadHilfsberechnung(XElement el, string filePath, AvaError ae)
    {
        var hb = new MblHilfsberechnung();
        foreach (var childEl in el.Elements())
            if (!ReadHilfsberechnungContent(childEl, hb, filePath, ae)) ae.AddUnknownNodeError(childEl, filePath);
        return hb;
    }
    public static bool ReadHilfsberechnungContent(XElement childEl, MblHilfsberechnung mblHilfsberechnung,
        string filePath, AvaError ae)
    {
        switch (childEl.Name.ToString())
        {
            case "LineNumber":
                mblHilfsberechnung.LineNumber = ReadInt(childEl, filePath, ae);
                break;

            case "Formula":
                // An exception from ConvertToRightFormula is not caught here and passes to the
                // caller.
                mblHilfsberechnung.Formula = ProjectLoader.ConvertToRightFormula(childEl);
                break;

            case "FormulaResult":
                mblHilfsberechnung.FormulaResult = ReadDecimal(childEl, filePath, ae);
                break;

            case "Variable":
                mblHilfsberechnung.SetVar(childEl.Value);
                break;

            case "Comment":
                mblHilfsberechnung.Comment = ReadMultilineString(childEl);
                break;

            case "CorrectionLine":
                break;

            default:
                return false;
        }

        return true;
    }

    /// <summary>
    /// Builds a free formula with MblFormel(true). Its text goes into the Rechenansatz of the
    /// existing Formula object instead of replacing that object.
    /// </summary>
    public static MblFormel ReadFreieFormula(XElement el, string filePath, AvaError ae)
    {
        var ff = new MblFormel(true);
        foreach (var childEl in el.Elements())
            switch (childEl.Name.ToString())
            {
                case "LineNumber":
                    ff.LineNumber = ReadInt(childEl, filePath, ae);
                    break;

                case "FormulaContent":
                    ((FormelFrei)ff.Formula).Rechenansatz = childEl.Value;
                    break;

                case "FormulaResult":
                    ff.FormulaResult = ReadDecimal(childEl, filePath, ae);
                    break;

                case "Variable":
                    ff.SetVar(childEl.Value);
                    break;

                case "Comment":
                    // Comment is taken as the raw element value here, unlike the
                    // ReadMultilineString used for Formel and Hilfsberechnung.
                    ff.Comment = childEl.Value;
                    break;

                // RefElement is accepted without being read for free formulas.
                case "RefElement": break;
                case "CorrectionLine": break;
                default:
                    ae.AddUnknownNodeError(childEl, filePath);
                    break;
            }
        return ff;
    }



    /// <summary>
    /// The result depends on child order: ReferenceEp is resolved inside RefElement's BaseElement,
    /// so RefElement must come earlier in the XML. After the loop, component results are computed
    /// from the referenced element's data.
    /// </summary>
    public static MblElementFormel ReadElementFormel(XElement el, InsertedElementCollection? ieCol, string filePath, AvaError ae)
    {
        var elementFormel = new MblElementFormel();
        foreach (var childEl in el.Elements())
            switch (childEl.Name.ToString())
            {
                case "LineNumber":
                    elementFormel.LineNumber = ReadInt(childEl, filePath, ae);
                    break;

                case "FormulaContent":
                    ((FormelFrei)elementFormel.Formula).Rechenansatz = childEl.Value;
                    break;

                case "FormulaResult":
                    elementFormel.FormulaResult = ReadDecimal(childEl, filePath, ae);
                    break;

                case "Variable":
                    elementFormel.SetVar(childEl.Value);
                    break;

                case "Comment":
                    elementFormel.Comment = childEl.Value;
                    break;

                case "RefElement":
                    {
                        var r = childEl.Value;
                        // A null ieCol or a missing key both log a DebugWarning and leave
                        // RefElement unset.
                        if (ieCol != null && ieCol.Contains(r))
                            elementFormel.RefElement = ieCol[r];
                        else
                            ae.OnError($"Z{elementFormel.LineNumber:0000}", ErrorType.DebugWarning, "Referenziertes Element nicht gefunden!");
                    }
                    break;

                case "ReferenceEp":
                    {
                        var rep = childEl.Value;
                        // The comparison to true handles a null RefElement. In that case this goes
                        // to the warning branch instead of throwing.
                        if (elementFormel.RefElement?.BaseElement.Positions.Contains(rep) == true)
                            elementFormel.RefElementPosition = elementFormel.RefElement.BaseElement.Positions[rep];
                        else
                            ae.OnError($"Z{elementFormel.LineNumber:0000}", ErrorType.DebugWarning, "Referenziertes Elementposition nicht gefunden!");
                    }

                    break;

                case "Components":
                    // The list is reset here, so a second Components element replaces the first
                    // rather than adding to it.
                    elementFormel.McValues = [];

                    foreach (var postPosComp in childEl.Elements())
                        if (postPosComp.Name.ToString() == "Component")
                        {
                            var mc = new MassenCodeComponent();
                            foreach (var child in postPosComp.Elements())
                                switch (child.Name.ToString())
                                {
                                    case "Reference":
                                        mc.Reference = child.Value;
                                        break;

                                    case "Result":
                                        mc.Result = ReadDecimal(child, filePath, ae);
                                        break;

                                    default:
                                        ae.AddUnknownNodeError(child, filePath);
                                        break;
                                }

                            // Components with no data are dropped. Non-Component children are
                            // reported as unknown.
                            if (!mc.IsEmpty())
                                elementFormel.McValues.Add(mc);
                        }
                        else ae.AddUnknownNodeError(postPosComp, filePath);
                    break;

                case "CorrectionLine":
                    break;

                default:
                    ae.AddUnknownNodeError(childEl, filePath);
                    break;
            }

        // Each component gets the Components of the first IFC property whose Code.ShortDisplay
        // equals its Reference, or an empty list when there is no match or no IfcContent. This is
        // done only when a RefElement was resolved.
        foreach (var c in elementFormel.McValues)
        {
            if (elementFormel.RefElement != null)
                c.Components = elementFormel.RefElement.BaseElement.IfcContent?.Properties.FirstOrDefault(x => (AvaEnumType)x.Code != null! && x.Code.ShortDisplay == c.Reference)?.Components ?? [];
        }

        // When the base element has custom formulas, each one whose Index is among the current
        // values runs GetResult, and its output becomes the input of the next. Without custom
        // formulas, results are initialised from FormulaContent instead.
        if (elementFormel.RefElement?.BaseElement.CustomFormulas.Count > 0)
        {
            var inputVar = elementFormel.RefElement.BaseElement.CustomFormulas.Where(f => elementFormel.McValues.Contains(f.Index));
            foreach (var f in inputVar)
                elementFormel.McValues = f.GetResult(elementFormel.McValues, ae);
        }
        else elementFormel.McValues.InitComponentResults(elementFormel.FormulaContent, ae);
        return elementFormel;
    }



    /// <summary>
    /// Builds a subtotal line. Run accepts it only after a non-empty Position.
    /// </summary>
    public static MblZwischensumme ReadZwischensumme(XElement el, string filePath, AvaError ae)
    {
        var ef = new MblZwischensumme();
        foreach (var childEl in el.Elements())
            if (!ReadZwischensummeContent(childEl, ef, filePath, ae)) ae.AddUnknownNodeError(childEl, filePath);
        return ef;
    }
    /// <summary>
    /// Same contract as the other content readers: returns false only for unknown element names.
    /// </summary>
    public static bool ReadZwischensummeContent(XElement childEl, MblZwischensumme mblZwischensumme, string filePath, AvaError ae)
    {
        switch (childEl.Name.ToString())
        {
            case "LineNumber":
                mblZwischensumme.LineNumber = ReadInt(childEl, filePath, ae);
                break;

            case "Title":
                mblZwischensumme.Title = childEl.Value;
                break;

            case "ErgebnisResult":
                mblZwischensumme.ErgebnisResult = ReadDecimal(childEl, filePath, ae);
                break;

            case "Variable":
                mblZwischensumme.SetVar(childEl.Value);
                break;

            case "CorrectionLine":
                break;

            default:
                return false;
        }

        return true;
    }
}
