/*
 * Reads a K2 surcharge sheet from an XML file into K2Data. Run loads the document, checks that it
 * has a root and a valid version, then walks the child elements. Any exception becomes an error
 * report and a null result. Surcharge lines with a missing or repeated ANr are renumbered as they
 * are read. Unknown element names are reported, and reading carries on past them.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Internal;
using AVAKalkulation.DataTypes;
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace AVAKalkulation.FileOperations
{
  internal class K2Loader : XmlLoader
  {
    public K2Loader(AvaError ae) : base("", ae)
    {
    }

    protected override decimal GetVersion()
    {
      // This constructor builds 10 with scale 1, which is 1.0. That matches the Version attribute
      // that K2Saver writes.
      return new decimal(10, 0, 0, false, (byte) 1);
    }

    public K2Data Run(string filePath)
    {
      this.FilePath = filePath;
      K2Data k2Data = (K2Data) null;
      try
      {
        // The document is kept in Doc, and the version check below reads from it. So this load
        // must come first.
        this.Doc = XDocument.Load(this.FilePath);
        if (this.Doc.Root == null)
          throw new XmlException("Datei hat keinen Inhalt!");
        this.VersionOkOrException();
        k2Data = this.ReadK2Elements(this.Doc.Root);
      }
      catch (Exception ex)
      {
        // Every failure, from a missing file to a bad version or an empty root, ends here. k2Data
        // then stays null, and the message goes to the AvaError.
        this.SendError(ex.Message);
      }
      return k2Data;
    }

    public K2Data ReadK2Elements(XElement el)
    {
      K2Data k2Data = new K2Data();
      foreach (XElement element in el.Elements())
      {
        switch (element.Name.ToString())
        {
          case "Name":
            k2Data.Bezeichnung = element.Value;
            break;
          case "Kommentar":
            k2Data.Kommentar = this.ReadMultilineText(element);
            break;
          case "GesamtzuschlageEntity":
            K2Line line = this.ReadGesamtzuschlageEntity(element);
            if (line.IsEmpty())
              break;
            // A line with ANr 0, or with the same ANr as a line already read, gets a new number
            // from the lines read so far. Because of this, the first line in file order keeps a
            // duplicated number, and the later ones are renumbered.
            if (line.ANr == 0 || k2Data.Lines.Any<K2Line>((Func<K2Line, bool>) (l => l.ANr == line.ANr)))
              line.ANr = K2Line.GetNextFreeNumber(k2Data.Lines);
            k2Data.Lines.Add(line);
            break;
          default:
            this.AddUnknownNodeError(element);
            break;
        }
      }
      return k2Data;
    }

    /// <summary>
    /// Fills one K2Line from its child elements. Any element that is missing leaves that field at
    /// its K2Line default.
    /// </summary>
    public K2Line ReadGesamtzuschlageEntity(XElement el)
    {
      K2Line k2Line = new K2Line();
      foreach (XElement element in el.Elements())
      {
        switch (element.Name.ToString())
        {
          case "ANr":
            k2Line.ANr = this.ReadInt(element);
            break;
          case "BName":
            k2Line.BName = element.Value;
            break;
          case "DZuschlagSonst":
            k2Line.DZuschlagSonst = this.ReadDecimal(element);
            break;
          case "GZuschlagGgk":
            k2Line.GZuschlagGgk = this.ReadDecimal(element);
            break;
          case "JZuschlagFk":
            k2Line.JZuschlagFk = this.ReadDecimal(element);
            break;
          case "MZuschlagWagnis":
            k2Line.MZuschlagWagnis = this.ReadDecimal(element);
            break;
          case "OZuschlagGewinn":
            k2Line.OZuschlagGewinn = this.ReadDecimal(element);
            break;
          default:
            this.AddUnknownNodeError(element);
            break;
        }
      }
      return k2Line;
    }
  }
}
