/*
 * Reads K2 surcharge data from XML, either from a standalone file through Run or from a K2 element
 * inside a calculation file through ReadK2Elements. Each GesamtzuschlageEntity child becomes a
 * K2Line with its number and surcharge values, and line numbers are made unique while reading. Run
 * returns null when the file cannot be loaded, whereas ReadK2Elements always returns a K2Data.
 */
using System.Xml;
using System.Xml.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;

namespace LanbeVio.FileOperations.Internal.Kalkulation;

internal class K2Loader : XmlLoader
{
    public K2Loader(AvaError ae) : base(string.Empty, ae)
    {
    }

    protected override decimal GetVersion()
    {
        // Low word 10 with scale 1 gives 1.0, matching the Version attribute K2Saver writes.
        return new decimal(10, 0, 0, false, 1);
    }

    public K2Data Run(string filePath)
    {
        this.FilePath = filePath;
        // Stays null if loading, the root check or the version check throws. The error is then
        // reported through SendError.
        K2Data result = null;
        try
        {
            Doc = XDocument.Load(FilePath);
            if (Doc.Root is null)
            {
                throw new XmlException("Datei hat keinen Inhalt!");
            }

            VersionOkOrException();
            result = this.ReadK2Elements(Doc.Root);
        }
        catch (Exception ex)
        {
            this.SendError(ex.Message);
        }

        return result;
    }

    public K2Data ReadK2Elements(XElement el)
    {
        var result = new K2Data();
        foreach (var el2 in el.Elements())
        {
            switch (el2.Name.ToString())
            {
                case "Name":
                    result.Bezeichnung = el2.Value;
                    break;
                case "Kommentar":
                    result.Kommentar = XmlLoader.ReadMultilineString(el2);
                    break;
                case "GesamtzuschlageEntity":
                    var line = ReadGesamtzuschlageEntity(el2);
                    // Empty lines are dropped before numbering, so they never take a number.
                    if (line.IsEmpty())
                    {
                        continue;
                    }

                    // A line numbered 0, or one whose number an earlier line already uses, gets a
                    // new number from K2Line.GetNextFreeNumber over the lines read so far. For two
                    // lines both numbered 1, the first keeps 1 and the second is renumbered.
                    if (line.ANr == 0 || result.Lines.Any(l => l.ANr == line.ANr))
                    {
                        line.ANr = K2Line.GetNextFreeNumber(result.Lines);
                    }

                    result.Lines.Add(line);
                    break;
                default:
                    AddUnknownNodeError(el2);
                    break;
            }
        }

        return result;
    }

    /// <summary>
    /// Fills a K2Line from the entity's children. Missing children leave the default values, and
    /// unknown ones are reported without stopping the read.
    /// </summary>
    public K2Line ReadGesamtzuschlageEntity(XElement el)
    {
        var result = new K2Line();
        foreach (var statChild in el.Elements())
        {
            switch (statChild.Name.ToString())
            {
                case "ANr":
                    result.ANr = this.ReadInt(statChild);
                    break;
                case "BName":
                    result.BName = statChild.Value;
                    break;
                case "DZuschlagSonst":
                    result.DZuschlagSonst = this.ReadDecimal(statChild);
                    break;
                case "GZuschlagGgk":
                    result.GZuschlagGgk = this.ReadDecimal(statChild);
                    break;
                case "JZuschlagFk":
                    result.JZuschlagFk = this.ReadDecimal(statChild);
                    break;
                case "MZuschlagWagnis":
                    result.MZuschlagWagnis = this.ReadDecimal(statChild);
                    break;
                case "OZuschlagGewinn":
                    result.OZuschlagGewinn = this.ReadDecimal(statChild);
                    break;
                default:
                    AddUnknownNodeError(statChild);
                    break;
            }
        }

        return result;
    }
}
