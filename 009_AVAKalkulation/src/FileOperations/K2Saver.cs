/*
 * Writes a K2 sheet as XML: a root element with Version "1.0", then the name, the comment and one
 * element per surcharge line in sort-ID order. The element names must match those read by
 * K2Loader, which reports any name it does not know.
 */
using LanbeVio.FileOperations.Internal;
using AVAKalkulation.DataTypes;
using System.Xml;

namespace AVAKalkulation.FileOperations
{
  internal class K2Saver : XmlSaver
  {
    public K2Saver(string path, XmlWriter writer) : base(path, writer)
    {
    }

    public void Run(K2Data k2)
    {
      this.WriteStartDocument();
      this.WriteStartElement("ABIS-AVA-K2", "Version", "1.0");
      this.WriteK2(k2);
      this.WriteEndElement();
      this.WriteEndDocument();
    }

    public void WriteK2(K2Data k2)
    {
      this.WriteString("Name", k2.Bezeichnung, false);
      this.WriteMultilineText("Kommentar", k2.Kommentar);
      this.WriteK2Lines(k2.Lines);
    }

    public void WriteK2Lines(K2LineCol lineCol)
    {
      // Lines are written in their sort-ID order, so reloading the file keeps the order the user
      // sees, and the ANr values go back through K2Loader's renumbering check.
      foreach (K2Line listBySortId in lineCol.GetListBySortId())
      {
        this.WriteStartElement("GesamtzuschlageEntity");
        this.WriteInt("ANr", listBySortId.ANr, false);
        this.WriteString("BName", listBySortId.BName, false);
        this.WriteDecimal("DZuschlagSonst", listBySortId.DZuschlagSonst, 3, false);
        this.WriteDecimal("GZuschlagGgk", listBySortId.GZuschlagGgk, 3, false);
        this.WriteDecimal("JZuschlagFk", listBySortId.JZuschlagFk, 3, false);
        this.WriteDecimal("MZuschlagWagnis", listBySortId.MZuschlagWagnis, 3, false);
        this.WriteDecimal("OZuschlagGewinn", listBySortId.OZuschlagGewinn, 3, false);
        this.WriteEndElement();
      }
    }
  }
}
