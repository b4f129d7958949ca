/*
 * Writes a list of Positionsluecke items as XML: one Positionsluecken element holding a
 * Positionluecke child per item, each filled with its type, ParListe, ParKennung and multiline
 * text.
 */
using System.Xml;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;

namespace LanbeVio.FileOperations.Internal.Texts;

public static class LueckenSaver
{
  public static void WritePositionsluecken(XmlWriter writer, IList<Positionsluecke> positionsluecken)
  {
    writer.WriteStartElement("Positionsluecken");
    foreach (Positionsluecke pl in positionsluecken)
    {
      writer.WriteStartElement("Positionluecke");
      // The posIndex attribute is written only when the list is a PositionsLueckenDictionary,
      // because only that type can map an item back to its position index. It must come before the
      // child elements written below.
      if (positionsluecken is PositionsLueckenDictionary plDict)
      {
        string indexPos = plDict.GetPosIndexFromItem(pl);
        writer.WriteAttributeString("posIndex", indexPos);
      }
      WritePositionslueckenValue(writer, pl);

      writer.WriteEndElement();
    }
    writer.WriteEndElement();
  }

  private static void WritePositionslueckenValue(XmlWriter writer, Positionsluecke pl)
  {
    XmlSaver.WriteEnum(writer, "Type", pl.Typ, false);
    XmlSaver.WriteString(writer, "ParListe", pl.ParListe, false);
    XmlSaver.WriteString(writer, "ParKennung", pl.ParKennung, false);
    XmlSaver.WriteMultilineString(writer, "Text", (string)pl.Text);
  }
}
