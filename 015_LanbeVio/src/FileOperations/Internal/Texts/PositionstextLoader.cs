/*
 * Rebuilds Positionstext objects from the XML that PositionstextSaver writes. ReadPositionstext
 * walks the children of one Positionstext element and first offers each to
 * ReadPositionstextContent, which fills the primary content. Elements it does not recognise are
 * handled as TextIndex, TextChangeLog or AlternativeText. Alternative texts reuse the same content
 * reader and add only an Id. ReadTextIndex and ReadPositionstextContent report through their bool
 * result whether they knew the element, so callers can fall through to their own cases. Problems
 * are reported to the passed AvaError as unknown-node errors or warnings.
 */
using System.Xml.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Localization.PosTranslation;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;

namespace LanbeVio.FileOperations.Internal.Texts;

public static class PositionstextLoader
{
  /// <summary>
  /// Sets one TextIndexClass field from a single child of a TextIndex block and returns true when
  /// the name matched. An unknown name returns false and is logged only when calledFromPosIndex is
  /// false, so a caller reading a wider element set can handle the rest itself.
  /// </summary>
  public static bool ReadTextIndex(XElement el, TextIndexClass ti, ILvManagement lvm, bool calledFromPosIndex, string filePath, AvaError ae)
  {
    switch (el.Name.ToString())
    {
      case "Leistungsbuch":
        // The stored value is the Leistungsbuch number that WriteTextIndex writes, and it is
        // resolved to an object through lvm.
        ti.Leistungsbuch = LogicItemLoad.GetLeistungsbuch(el.Value, lvm, true);
        break;
      case "Leistungsgruppe":
        ti.Leistungsgruppe = el.Value;
        break;
      case "Unterleistungsgruppe":
        ti.Unterleistungsgruppe = el.Value;
        break;
      case "u_Unterleistungsgruppe":
        ti.UUnterleistungsgruppe = el.Value;
        break;
      case "uu_Unterleistungsgruppe":
        ti.UuUnterleistungsgruppe = el.Value;
        break;
      case "uuu_Unterleistungsgruppe":
        ti.UuuUnterleistungsgruppe = el.Value;
        break;
      case "Grundpositionsnummer":
        ti.Grundpositionsnummer = el.Value;
        break;
      case "Folgepositionsnummer":
        ti.Folgepositionsnummer = el.Value;
        break;
      case "Herkunft":
        ti.Herkunft = ReadPosHerkunft(el, filePath, ae);
        break;
      case "UngeteiltePosition":
        ti.UngeteiltePosition = XmlLoader.ReadBool(el, filePath, ae);
        break;
      default:
        if (!calledFromPosIndex)
        {
          ae.AddUnknownNodeError(el, filePath);
        }
        return false;
    }
    return true;
  }

  public static PosHerkunft ReadPosHerkunft(XElement el, string filePath, AvaError ae)
  {
    // Parses the name that WriteTextIndex writes from Herkunft.Name, with PosHerkunft.Standard
    // passed as the default. An unmatched name gives only a warning, and the returned value is
    // used as is.
    var pHerk = (PosHerkunft)AvaEnumType.InitFromName(PosHerkunft.Standard, el.Value, out bool ok, false);
    if (!ok)
    {
      XmlLoader.SendWarning(ae, filePath, "Leistungsposition - Unbekannte Positionsherkunft {0}", el.Value);
    }
    return pHerk;
  }



  /// <summary>
  /// Each child mirrors WriteTextChangeLog. A child that is absent leaves that field as the new
  /// TextChangeLog has it, and an extra child is logged as unknown.
  /// </summary>
  public static TextChangeLog ReadTextChangLog(XElement el, string filePath, AvaError ae)
  {
    TextChangeLog tcl = new();
    foreach (XElement childEl in el.Elements())
    {
      switch (childEl.Name.ToString())
      {
        case "LbVersion":
          tcl.LbVersion = XmlLoader.ReadInt(childEl, filePath, ae);
          break;
        case "Type":
          XmlLoader.ReadEnum(childEl, out TextChangeLog.ChangeType cType, filePath, ae);
          tcl.Type = cType;
          break;
        case "ChangeLog":
          tcl.ChangeLog = (LargeString)childEl.Value;
          break;
        case "TextIndexPrecedingPosition":
          tcl.TextIndexPrecedingPosition = childEl.Value;
          break;
        default:
          ae.AddUnknownNodeError(childEl, filePath);
          break;
      }
    }

    return tcl;
  }

  public static Positionstext ReadPositionstext(XElement el, LanguageCollection languages, ILvManagement lvm, string filePath, AvaError ae)
  {
    Positionstext pt = new();
    foreach (XElement childEl in el.Elements())
    {
      // Content fields go to the primary content object at index 0. Only elements that
      // ReadPositionstextContent rejects reach the switch below.
      if (ReadPositionstextContent(childEl, pt.GetContentObject(0), languages, filePath, ae))
      {
        continue;
      }
      switch (childEl.Name.ToString())
      {
        case "TextIndex":
          foreach (XElement el1 in childEl.Elements())
          {
            // The Positionstext itself serves as the TextIndexClass. The return value is ignored
            // because, with calledFromPosIndex false, unknown index fields are already logged
            // inside ReadTextIndex.
            ReadTextIndex(el1, pt, lvm, false, filePath, ae);
          }
          break;
        case "TextChangeLog":
          pt.PositionChangeLog = ReadTextChangLog(childEl, filePath, ae);
          break;
        case "AlternativeText":
          var alTe = ReadAlternativeTextContent(childEl, languages, filePath, ae);
          // Each alternative is registered under the Id read from its own Id child. One without an
          // Id keeps the Id a new PositionstextContent has.
          pt.AddAlternativeText(alTe, alTe.Id);
          break;
        default:
          ae.AddUnknownNodeError(childEl, filePath);
          break;
      }
    }
    return pt;
  }

  /// <summary>
  /// Returns false, without logging, for names that are not content fields. This lets
  /// ReadPositionstext and ReadAlternativeTextContent try their own cases next.
  /// </summary>
  public static bool ReadPositionstextContent(XElement childEl, PositionstextContent ptcNew, LanguageCollection languages, string filePath, AvaError ae)
  {
    switch (childEl.Name.ToString())
    {
      case "Kurztext":
        ptcNew.Kurztext = childEl.Value;
        break;
      case "Langtext":
        ptcNew.Langtext = (LargeString)childEl.Value;
        break;
      case "Einheit":
        ptcNew.Einheit = new EinheitClass(childEl.Value);
        break;
      case "kommentarVorLangtext":
        // The pre and post comments share one Kommentar object and are told apart by Mode.
        ptcNew.Kommentar.SetKommentar((LargeString)childEl.Value, Kommentar.Mode.Pre);
        break;
      case "kommentarNachLangtext":
        ptcNew.Kommentar.SetKommentar((LargeString)childEl.Value, Kommentar.Mode.Post);
        break;
      case "isRegieposition":
        ptcNew.IsRegieposition = XmlLoader.ReadBool(childEl, filePath, ae);
        break;
      case "Translation":
        var trans = new TranslationPostext();
        foreach (XElement transEl in childEl.Elements())
        {
          switch (transEl.Name.ToString())
          {
            case "Sprache":
              trans.SprachId = transEl.Value;
              break;
            case "Kurztext":
              trans.Kurztext = transEl.Value;
              break;
            case "Langtext":
              trans.Langtext = (LargeString)transEl.Value;
              break;
            case "kommentarVorLangtext":
              trans.Kommentar.SetKommentar((LargeString)transEl.Value, Kommentar.Mode.Pre);
              break;
            case "kommentarNachLangtext":
              trans.Kommentar.SetKommentar((LargeString)transEl.Value, Kommentar.Mode.Post);
              break;
            case "Einheit":
              trans.Einheit = new EinheitClass(transEl.Value);
              break;
            default:
              ae.AddUnknownNodeError(transEl, filePath);
              break;
          }
        }
        // Processing continues after this warning, so the language check and Add below still run
        // with the empty or null id, and the translation is still added.
        if (string.IsNullOrEmpty(trans.SprachId))
        {
          XmlLoader.SendWarning(ae, filePath, "Übersetzung konnte nicht zugeordnet werden {0}", childEl.Value);
        }
        // A language named by a translation but missing from the passed LanguageCollection is
        // added to it. Loading a text can therefore grow that shared collection as a side effect.
        if (!languages.Contains(trans.SprachId))  // if language not exists in organisation 
        {
          languages.Add(new Language() { Id = trans.SprachId });
          XmlLoader.SendWarning(ae, filePath, "Nicht definierte Sprache {0} wurde hinzugefügt!", trans.SprachId);
        }
        ptcNew.Translations.Add(trans);
        break;
      default:
        return false;
    }
    return true;
  }

  /// <summary>
  /// An alternative text has every content field of the main text plus an Id child.
  /// </summary>
  private static PositionstextContent ReadAlternativeTextContent(XElement el, LanguageCollection languages, string filePath, AvaError ae)
  {
    PositionstextContent ptc = new();
    foreach (XElement childEl in el.Elements())
    {
      if (ReadPositionstextContent(childEl, ptc, languages, filePath, ae))
      {
        continue;
      }

      switch (childEl.Name.ToString())
      {
        case "Id":
          ptc.Id = XmlLoader.ReadInt(childEl, filePath, ae);
          break;
        default:
          ae.AddUnknownNodeError(childEl, filePath);
          break;
      }
    }

    return ptc;
  }

}
