/*
 * Reads one position's calculation from an XML file into a K7Data object, the counterpart of
 * K7Saver. Run loads the document and checks the version, then ReadK7Data walks the root's child
 * elements, and each calculation line is built by a reader chosen by its element name. Errors from
 * loading or reading go to the error sink, and Run then returns null. The optional K7PosLoadMap
 * lets a stored position index be swapped for the current position and text indexes.
 */
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Structure;
using System.Xml.Linq;
using System.Xml;
namespace LanbeVio.FileOperations.Internal.Kalkulation;

internal class K7Loader : XmlLoader
{
  /// <summary>
  /// Optional map from the position index stored in the file to the current indexes; when null,
  /// indexes are taken from the file unchanged.
  /// </summary>
  public Dictionary<string, PositionsIndexClass> K7PosLoadMap;
  public K7Loader(AvaError ae) : base("", ae){}
  /// <summary>
  /// The decimal constructor takes (lo, mid, hi, isNegative, scale), so lo 10 with scale 1 gives
  /// 1.0.
  /// </summary>
  protected override decimal GetVersion() => new(10, 0, 0, false, 001);

  public K7Data Run(string filePath, KalkulationData cd)
  {
    K7Data result = null;
    // Set before loading so that error reporting and RestoreKRef both see the path of this file.
    FilePath = filePath;
    try
    {
      Doc = XDocument.Load(FilePath);
      if (Doc.Root == null)
        throw new XmlException("Datei hat keinen Inhalt!");
      VersionOkOrException();
      result = ReadK7Data(Doc.Root, cd);
    }
    catch(Exception ex)
    {
      SendError(ex.Message);
    }

    return result;
  }

  /// <summary>
  /// Child elements may come in any order, and names not listed below are skipped without an error.
  /// </summary>
  public K7Data ReadK7Data(XElement el, KalkulationData cd)
  {
    K7Data result = new();
    bool posIndexed = false;
    foreach (XElement el2 in el.Elements())
    {
      switch (el2.Name.ToString())
      {
        case "PosIndex":
          // A mapped PosIndex sets both indexes and blocks any later TextIndex element. If
          // TextIndex came first, the mapped value overwrites it here.
          if (K7PosLoadMap != null && K7PosLoadMap.TryGetValue(el2.Value, out PositionsIndexClass positionsIndex))
          {
            result.PosIndex = positionsIndex.PosIndex;
            result.TextIndex = positionsIndex.TextIndex;
            posIndexed = true;
          }
          else
            result.PosIndex = el2.Value;
          
          break;
        
        case "TextIndex":
          // Taken from the file only when no mapped PosIndex has been applied yet.
          if (!posIndexed)
          {
            result.TextIndex = el2.Value;
            posIndexed = true;
          }
          break;

        case "PosNumber":
          result.PosNumber = el2.Value;
          break;

        case "Menge":
          result.Menge = ReadDecimal(el2);
          break;

        case "Stichwort":
          result.Stichwort = el2.Value;
          break;

        case "Einheit":
          result.Einheit = el2.Value;
          break;

        case "CalcLines":
          // Uses the PosNumber read so far, so warnings only carry the number when PosNumber comes
          // before CalcLines, as K7Saver writes it.
          result.Calc = ReadCalcLineCol(el2, cd, result.PosNumber ?? "");
          break;
      }
    }
    return result;
  }

  private CalcLineCol ReadCalcLineCol(XElement el, KalkulationData cd, string posNumber)
  {
    CalcLineCol result = new();

    foreach (XElement el2 in el.Elements())
    {
      // The element names are the CalcLineType names that K7Saver writes through LType.Name, so
      // the two classes must agree on them.
      if (el2.Name == CalcLineType.Rechenzeile.Name)
        result.Add(ReadRechenzeile(el2, cd, posNumber));
      else if (el2.Name == CalcLineType.Comment.Name)
        result.Add(ReadComment(el2));
      else if (el2.Name == CalcLineType.Variable.Name)
        result.Add(ReadVariable(el2));
      else if (el2.Name == CalcLineType.Zwischensumme.Name)
        result.Add(ReadZwischensumme(el2));
      else
        AddUnknownNodeError(el2);
    }

    // Called once, after every line is added, with the loader's error sink.
    result.ReAssemble(Ae);
    return result;
  }

  private CalcLineRechenzeile ReadRechenzeile(XElement el, KalkulationData cd, string posNumber)
  {
    CalcLineRechenzeile result = new();
    foreach(XElement el2 in el.Elements())
    {
      switch (el2.Name.ToString())
      {
        case "Id":
          result.LineNumber = ReadInt(el2);
          break;
        case "BmReference":
          // The `as` cast yields null when the restored reference is not a Bm.
          result.BmRef = FileHandlerCalc.RestoreKRef<Bm>(el2.Value, cd, Ae, FilePath) as Bm;
          break;
        case "FormelAnsatz":
          result.FormelAnsatz = el2.Value;
          break;
        case "FormulaResult":
          result.FormulaResult = ReadDecimal(el2);
          break;
        default:
          AddUnknownNodeError(el2);
          break;
      }
    }
    // Gives a warning when BmReference is missing or does not resolve. K7Saver leaves out
    // BmReference when BmRef is null, so such a line warns again on the next load.
    if (result.BmRef == null)
      Ae.OnError(posNumber, ErrorType.Warning, "Rechenzeile {0} verweist auf kein Betriebsmittel", result.LineNr);
    return result;
  }

  private CalcLineVariable ReadVariable(XElement el)
  {
    CalcLineVariable result = new();
    foreach (XElement el2 in el.Elements())
    {
      switch (el2.Name.ToString())
      {
        case "Id":
          result.LineNumber = ReadInt(el2);
          break;
        case "Bezeichnung":
          result.Bezeichnung = el2.Value;
          break;
        case "Variable":
          result.Variable = el2.Value;
          break;
        case "FormelAnsatz":
          result.FormelAnsatz = el2.Value;
          break;
        default:
          AddUnknownNodeError(el2);
          break;
      }
    }
    return result;
  }

  private CalcLineKommentar ReadComment(XElement el)
  {
    CalcLineKommentar result = new();
    foreach (XElement el2 in el.Elements())
    {
      switch (el2.Name.ToString())
      {
        case "Id":
          result.LineNumber = ReadInt(el2);
          break;
        case "Kommentar":
          result.Kommentar= el2.Value;
          break;
        default:
          AddUnknownNodeError(el2);
          break;
      }
    }
    return result;
  }

  private CalcLineZwischensumme ReadZwischensumme(XElement el)
  {
    CalcLineZwischensumme result= new();
    foreach (XElement el2 in el.Elements())
    {
      switch (el2.Name.ToString())
      {
        case "Id":
          result.LineNumber = ReadInt(el2);
          break;
        case "Title":
          result.Title = el2.Value;
          break;
        case "Variable":
          result.Variable = el2.Value;
          break;
      }
    }
    return result;
  }
}
