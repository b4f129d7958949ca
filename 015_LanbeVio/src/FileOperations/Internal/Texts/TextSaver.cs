/*
 * Writes Positionstext collections to XML in the layout that PositionstextLoader and TextLoader
 * read back. TextSaver produces a whole file: a root element with version 1.0, then one
 * Positionstext element per entry, then it registers the file in loadedFiles. PositionstextSaver
 * fills each entry with the TextIndex block first, an optional TextChangeLog, the primary content,
 * and then each alternative wrapped with its Id. Element names here must match the loader's case
 * labels exactly, or the fields come back as unknown nodes on reading.
 */
using System.Xml;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Localization.PosTranslation;

namespace LanbeVio.FileOperations.Internal.Texts;

public class TextSaver : XmlSaver
{
  public TextSaver(string filePath)
    : base(filePath, null)
  {

  }

  public void WriteLeistungsgruppenFile(PositionstextCollection lgTexte, CurrentlyLoadedFiles loadedFiles, AvaError ae)
  {
    // An empty collection writes no document and registers nothing in loadedFiles.
    if (lgTexte.Count == 0)
    {
      return;
    }
    WriteStartDocument();
    // Version 1.0 is the value that TextLoader.GetVersion provides for its version check.
    WriteStartElementWithProgramVersion("SYDANIX-AVA-TEXT-FILE", "Version", "1.0");
    foreach (Positionstext text in lgTexte)
    {
      // The key attribute is not read back: the loader only walks child elements and rebuilds the
      // index from TextIndex.
      WriteStartElement("Positionstext", "key", text.TextIndex);
      PositionstextSaver.WritePositionstext(GetWriter(), text);
      WriteEndElement();
    }
    WriteEndElement();
    WriteEndDocument();
    loadedFiles.Add(FilePath, ae);
  }
}



public static class PositionstextSaver
{
  public static void WritePositionstext(XmlWriter writer, Positionstext pt)
  {
    // TextIndex
    writer.WriteStartElement("TextIndex");
    WriteTextIndex(writer, pt);
    writer.WriteEndElement(); // TextIndex

    // Textchanglog hinzufügen, wenn nicht leer
    if (!pt.PositionChangeLog.IsEmpty())
    {
      // An empty change log is left out. On reading, PositionChangeLog then stays as the new
      // Positionstext has it.
      WriteTextChangeLog(writer, pt.PositionChangeLog);
    }

    // Textcontent
    WriteTextContent(writer, pt.GetContentObject(0));
    // The primary content at index 0 is written unwrapped, and alternatives are wrapped in
    // AlternativeText with their Id. ReadPositionstext routes these back to index 0 and to
    // AddAlternativeText respectively.
    foreach (PositionstextContent altText in pt.GetContentAlternatives())
    {
      writer.WriteStartElement("AlternativeText");
      XmlSaver.WriteInt(writer, "Id", altText.Id, false);
      WriteTextContent(writer, altText);
      writer.WriteEndElement();
    }
  }

  public static void WriteTextContent(XmlWriter writer, PositionstextContent pt)
  {
    XmlSaver.WriteString(writer, "Kurztext", pt.Kurztext, false);
    XmlSaver.WriteFormattedText(writer, "Langtext", pt.Langtext, false);
    XmlSaver.WriteFormattedText(writer, "kommentarVorLangtext", (LargeString)pt.Kommentar.GetKommentar(Kommentar.Mode.Pre), false);
    XmlSaver.WriteFormattedText(writer, "kommentarNachLangtext", (LargeString)pt.Kommentar.GetKommentar(Kommentar.Mode.Post), false);
    XmlSaver.WriteEinheit(writer, pt.Einheit, false);
    // isRegieposition is written only when true, so the loader sees no element for false.
    if (pt.IsRegieposition)
    {
      XmlSaver.WriteBool(writer, "isRegieposition", pt.IsRegieposition, false);
    }
    // Only TranslationPostext translations are written, using the element names that the loader's
    // Translation case reads.
    foreach (var trans in pt.Translations.OfType<TranslationPostext>())
    {
      if (trans != null)
      {
        writer.WriteStartElement("Translation");
        XmlSaver.WriteString(writer, "Sprache", trans.SprachId, false);
        XmlSaver.WriteString(writer, "Kurztext", trans.Kurztext, false);
        XmlSaver.WriteFormattedText(writer, "Langtext", trans.Langtext, false);
        XmlSaver.WriteFormattedText(writer, "kommentarVorLangtext", (LargeString)trans.Kommentar.GetKommentar(Kommentar.Mode.Pre), false);
        XmlSaver.WriteFormattedText(writer, "kommentarNachLangtext", (LargeString)trans.Kommentar.GetKommentar(Kommentar.Mode.Post), false);
        XmlSaver.WriteEinheit(writer, trans.Einheit, false);
        writer.WriteEndElement();
      }
    }
  }

  public static void WriteTextIndex(XmlWriter writer, TextIndexClass ti)
  {
    // The Leistungsbuch is stored by its Nummer and left out when unset. The loader resolves it
    // back through GetLeistungsbuch.
    if (ti.Leistungsbuch != null)
    {
      XmlSaver.WriteString(writer, "Leistungsbuch", ti.Leistungsbuch?.Nummer, false);
    }
    XmlSaver.WriteString(writer, "Leistungsgruppe", ti.Leistungsgruppe, false);
    XmlSaver.WriteString(writer, "Unterleistungsgruppe", ti.Unterleistungsgruppe, false);
    XmlSaver.WriteString(writer, "u_Unterleistungsgruppe", ti.UUnterleistungsgruppe, false);
    XmlSaver.WriteString(writer, "uu_Unterleistungsgruppe", ti.UuUnterleistungsgruppe, false);
    XmlSaver.WriteString(writer, "uuu_Unterleistungsgruppe", ti.UuuUnterleistungsgruppe, false);
    XmlSaver.WriteString(writer, "Grundpositionsnummer", ti.Grundpositionsnummer, false);
    XmlSaver.WriteString(writer, "Folgepositionsnummer", ti.Folgepositionsnummer, false);
    // Herkunft is stored by name, which ReadPosHerkunft parses back.
    XmlSaver.WriteString(writer, "Herkunft", ti.Herkunft.Name, false);
    XmlSaver.WriteBool(writer, "UngeteiltePosition", ti.UngeteiltePosition, false);
  }

  public static void WriteTextChangeLog(XmlWriter writer, TextChangeLog tcl)
  {
    // <TextChangeLog />
    writer.WriteStartElement("TextChangeLog");
    XmlSaver.WriteInt(writer, "LbVersion", tcl.LbVersion, false);
    XmlSaver.WriteEnum(writer, "Type", tcl.Type, false);
    XmlSaver.WriteFormattedText(writer, "ChangeLog", tcl.ChangeLog, false);
    XmlSaver.WriteString(writer, "TextIndexPrecedingPosition", tcl.TextIndexPrecedingPosition, false);
    writer.WriteEndElement();
  }
}
