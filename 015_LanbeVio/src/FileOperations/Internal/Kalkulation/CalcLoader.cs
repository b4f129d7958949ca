/*
 * Reads a calculation XML file into a KalkulationData object. ReadCalcData loads the document,
 * checks its version, then walks the root's children in file order. It hands each segment to its
 * own loader (K2, K3, K4, K6, Bm, K7) or to the private readers here. Later segments receive the
 * partly built result, so what they find in it depends on element order. Errors are reported
 * through the inherited error methods instead of being thrown, and the result is returned even
 * when loading stops early.
 */
using System.Xml;
using System.Xml.Linq;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Pos.Structure;

namespace LanbeVio.FileOperations.Internal.Kalkulation;

public class CalcLoader : XmlLoader
{
    /// <summary>
    /// Optional map handed on unchanged to the K7Loader used for the K7Col segment. It stays null
    /// unless the caller sets it, as FileHandlerCalc.LoadCalcFile does from its k7PosMap argument.
    /// </summary>
    public Dictionary<string, PositionsIndexClass> K7PosLoadMap;

    public CalcLoader(AvaError ae) : base(string.Empty, ae)
    {
    }

    protected override decimal GetVersion()
    {
        // The decimal constructor with low word 11 and scale 1 yields 1.1, the same version string
        // CalcSaver writes on the root element.
        return new decimal(11, 0, 0, false, 1);
    }

    public KalkulationData ReadCalcData(string filePath)
    {
        var result = new KalkulationData();
        FilePath = filePath;
        try
        {
            Doc = XDocument.Load(FilePath);
            if (Doc.Root is null)
            {
                throw new XmlException("Datei hat keinen Inhalt!");
            }

            VersionOkOrException();
            // Children are handled in document order. The K4, K6, Bm and K7 loaders receive
            // result, so they only see segments read before them; the saver writes K2 and K3 ahead
            // of those.
            foreach (var el in Doc.Root.Elements())
            {
                switch (el.Name.ToString())
                {
                    case "PrintHeader":
                        result.PrintHeader = ReadPrintHeader(el);
                        break;
                    case "K2":
                        var reader = new K2Loader(Ae);
                        result.K2 = reader.ReadK2Elements(el);
                        break;
                    case "K3":
                        var rd = new K3Loader(Ae);
                        var k3 = rd.ReadK3Elements(el, result);
                        // A K3 sheet is kept only if it was read, is not empty and is not already
                        // in the collection, and it then gets the next free Id. Any rejected sheet
                        // produces a warning quoting the element's text.
                        if (k3 != null && !k3.IsEmpty() && !result.K3Col.Contains(k3))
                        {
                            k3.Id = result.K3Col.GetNextFreeNumber();
                            result.K3Col.Add(k3);
                        }
                        else
                        {
                            SendWarning("Fehler beim Laden des K3 Segments '{0}'", el.Value);
                        }

                        break;
                    case "SelectedK3":
                        // Resolved by FileBezeichnung against the K3 sheets loaded so far, so a
                        // SelectedK3 element placed before its K3 element leaves SelectedK3 null.
                        result.SelectedK3 = result.K3Col.FirstOrDefault(x => x.FileBezeichnung == el.Value);
                        break;
                    case "K4":
                        var k4Loader = new K4Loader(Ae);
                        result.K4 = k4Loader.ReadK4Elements(el, result);
                        break;
                    case "K6":
                        var k6Loader = new K6Loader(Ae);
                        result.K6 = k6Loader.ReadK6Elements(el, result);
                        break;
                    case "Bm":
                        var bmLoader = new BmLoader(Ae);
                        result.Bm = bmLoader.ReadBmElements(el, result);
                        break;
                    case "K7Col":
                        result.K7Col = ReadCalcPosData(el, result, Ae);
                        break;
                    default:
                        AddUnknownNodeError(el);
                        break;
                }
            }

            // Runs once after every K3 has been added, and is skipped when an exception ends the
            // loop early.
            result.K3Col.ReNumberList();
        }
        catch (Exception ex)
        {
            // Any failure, including a missing root or a failed version check, is reported instead
            // of thrown. The caller then gets whatever was filled in up to that point.
            SendError(ex.Message);
        }

        return result;
    }

    /// <summary>
    /// Builds the print header from its child elements. The three multiline fields go through
    /// ReadMultilineString and the print date through ReadAvaDateTime. Unknown children are
    /// reported but do not stop the read.
    /// </summary>
    private CalcPrintHeaderData ReadPrintHeader(XElement el)
    {
        var result = new CalcPrintHeaderData();
        foreach (var calc in el.Elements())
        {
            switch (calc.Name.ToString())
            {
                case "Projekt":
                    result.Projekt = calc.Value;
                    break;
                case "Unternehmen":
                    result.Unternehmen = XmlLoader.ReadMultilineString(calc);
                    break;
                case "GzUn":
                    result.GzUn = XmlLoader.ReadMultilineString(calc);
                    break;
                case "GzAg":
                    result.GzAg = XmlLoader.ReadMultilineString(calc);
                    break;
                case "Druckdatum":
                    result.Druckdatum = ReadAvaDateTime(calc);
                    break;
                case "Preisinformation":
                    result.Preisinformation = calc.Value;
                    break;
                default:
                    AddUnknownNodeError(calc);
                    break;
            }
        }

        return result;
    }

    private K7DataCol ReadCalcPosData(XElement el, KalkulationData cd, AvaError ae)
    {
        var result = new K7DataCol();
        // One K7Loader serves all K7 elements and carries the position map set on this loader.
        var rd = new K7Loader(ae) { K7PosLoadMap = this.K7PosLoadMap };
        foreach (var calc in el.Elements())
        {
            if (calc.Name.ToString() == "K7")
            {
                var k7 = rd.ReadK7Data(calc, cd);
                // An entry is added only if it has a non-empty Index not yet in the collection. A
                // null result or a duplicate Index raises a warning, while an entry with an empty
                // Index is dropped without one.
                if (k7 != null && !string.IsNullOrEmpty(k7.Index) &&
                    !result.Contains(k7.Index))
                {
                    result.Add(k7);
                }
                else if (k7 == null || result.Contains(k7.Index))
                {
                    SendWarning("Fehler beim Laden des K7-Segments '{0}'", calc.Value);
                }
            }
            else
            {
                AddUnknownNodeError(calc);
            }
        }

        return result;
    }
}
