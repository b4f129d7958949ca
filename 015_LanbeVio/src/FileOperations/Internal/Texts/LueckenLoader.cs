/*
 * Reads text gaps attached to positions from XML, either into a plain list or into a bidder's
 * dictionary keyed by position index. Both readers create one LueckenInitializer per call and pass
 * it to ReadPositionsLuecke, which sets each gap's number from its type through that initializer.
 */
using System.Xml.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LueckenInitializer = LanbeVio.DataTypes.Pos.Text.Luecke.LueckenType.LueckenInitializer;

namespace LanbeVio.FileOperations.Internal.Texts;

public static class LueckenLoader
{
    /// <summary>
    /// Every Positionluecke child is added to plList, including one whose type failed to parse.
    /// </summary>
    public static void ReadPositionslueckenPosition(XElement el, PositionslueckenList plList, string filePath, AvaError ae)
    {
        var li = new LueckenInitializer();
        foreach (var item in el.Elements())
        {
            if (item.Name == "Positionluecke")
            {
                Positionsluecke pl = ReadPositionsLuecke(item, li, filePath, ae);
                plList.Add(pl);
            }
            else
                ae.AddUnknownNodeError(item, filePath);
        }
    }

    public static void ReadPositionsLueckeBieter(XElement el, BieterSpiegel b, LvProjectData p, string filePath, AvaError ae)
    {
        // The dictionary is replaced, so gaps from an earlier read of this bidder are discarded.
        b.LueckenDictionary = new PositionsLueckenDictionary();
        var li = new LueckenInitializer();
        foreach (var item in el.Elements())
        {
            if (item.Name == "Positionluecke")
            {
                var posIndexAttr = item.Attribute("posIndex");
                // An element without a posIndex attribute is skipped without an error or warning.
                if (posIndexAttr != null)
                {
                    string posIndex = posIndexAttr.Value;
                    // A gap for a position not present in the project is reported as a warning and
                    // never read, so it does not reach the initializer.
                    if (p.Positions.Contains(posIndex))
                    {
                        Positionsluecke pl = ReadPositionsLuecke(item, li, filePath, ae);
                        b.LueckenDictionary.Add(pl, posIndex);
                    }
                    else
                        XmlLoader.SendWarning(ae, filePath, "Positionslücke - nicht vorhandene Position {0}", posIndex);
                }
            }
            else
                ae.AddUnknownNodeError(item, filePath);
        }
    }

    /// <summary>
    /// Starts from type None and number 0. After all children are read, the number is taken from
    /// the initializer for the final type.
    /// </summary>
    public static Positionsluecke ReadPositionsLuecke(XElement el, LueckenInitializer li, string filePath, AvaError ae)
    {
        var newpl = new Positionsluecke(LueckenType.None, 0);
        foreach (XElement item in el.Elements())
        {
            switch (item.Name.ToString())
            {
                case "Type":
                    // An unknown type name leaves the type as None and sends an error, but the gap
                    // is still returned to the caller.
                    newpl.Typ = (LueckenType)LueckenType.InitFromName(LueckenType.None, item.Value, out var res, false);
                    if (newpl.Typ == LueckenType.None)
                    {
                        XmlLoader.SendError(ae, filePath, "Lückentyp {0} ungültig", item.Value);
                    }
                    break;
                case "ParListe":
                    newpl.ParListe = item.Value;
                    break;
                case "Kennung":
                    // Kennung sets both list and identifier from one combined index. A ParListe or
                    // ParKennung element read after it overrides the matching half, and one read
                    // before it is overwritten.
                    ParameterDef.GetListAndKennungFromIndex(item.Value, out var liste, out var kennung);
                    newpl.ParListe = liste;
                    newpl.ParKennung = kennung;
                    break;
                case "ParKennung":
                    newpl.ParKennung = item.Value;
                    break;
                case "Text":
                    newpl.Text = XmlLoader.ReadMultilineString( item);
                    break;
                default:
                    ae.AddUnknownNodeError(item, filePath);
                    break;
            }
        }
        // Numbering runs after the loop, so it uses the final Typ whatever order the children came
        // in.
        newpl.Number = li.TypeToNum(newpl.Typ);
        return newpl;
    }
}
