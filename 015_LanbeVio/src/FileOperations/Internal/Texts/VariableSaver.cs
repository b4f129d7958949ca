/*
 * Writes a VariableCollection as one Variablen element with a Variable child for each item that
 * has a value. Items with a null Value are left out entirely. Position-bound items also carry
 * their position's PosIndex attribute, and VariableValue adds the definition's ListId and Kennung,
 * the note and the value.
 */
using System.Xml;
using LanbeVio.Logics.Parser;

namespace LanbeVio.FileOperations.Internal.Texts;

public static class VariableSaver
{
  public static void WriteVariables(XmlWriter writer, VariableCollection variables)
  {
    writer.WriteStartElement("Variablen");
    foreach (VariableItem vi in variables)
    {
      if (vi.Value != null)
      {
        writer.WriteStartElement("Variable");

        if (vi is VariableItemPos vip)
        {
          writer.WriteAttributeString("PosIndex", vip.PosRef.PosIndex);
        }
        VariableValue(writer, vi);
        writer.WriteEndElement();
      }
    }
    writer.WriteEndElement();
  }

  private static void VariableValue(XmlWriter writer, VariableItem vi)
  {
    XmlSaver.WriteString(writer, "ListId", vi.GetParameterDef().ListId, false);
    XmlSaver.WriteString(writer, "Kennung", vi.GetParameterDef().Kennung, false);
    XmlSaver.WriteString(writer, "Anmerkung", (string)vi.Anmerkung, false);
    XmlSaver.WriteString(writer, "Value", vi.Value, false);
  }
}
