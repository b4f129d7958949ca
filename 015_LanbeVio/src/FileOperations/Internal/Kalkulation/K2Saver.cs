/*
 * Writes K2 surcharge data as XML. Run produces a standalone document, while WriteK2 writes into
 * an element another saver has already opened, as CalcSaver does.
 */
using System.Xml;
using LanbeVio.DataTypes.Kalkulation;

namespace LanbeVio.FileOperations.Internal.Kalkulation;

internal class K2Saver : XmlSaver
{
    public K2Saver(string path, XmlWriter writer) : base(path, writer)
    {
    }

    public void Run(K2Data k2)
    {
        this.WriteStartDocument();
        this.WriteStartElement("SYDANIX-AVA-K2", "Version", "1.0");
        this.WriteK2(k2);
        this.WriteEndElement();
        this.WriteEndDocument();
    }

    public void WriteK2(K2Data k2)
    {
        this.WriteString("Name", k2.Bezeichnung);
        this.WriteMultilineString("Kommentar", k2.Kommentar);
        this.WriteK2Lines(k2.Lines);
    }

    public void WriteK2Lines(K2LineCol lineCol)
    {
        // Lines are written in sort-id order with the same child names K2Loader reads. Each
        // surcharge value is passed to WriteDecimal with the argument 3.
        foreach (var line in lineCol.GetListBySortId())
        {
            this.WriteStartElement("GesamtzuschlageEntity");
            this.WriteInt("ANr", line.ANr);
            this.WriteString("BName", line.BName);
            this.WriteDecimal("DZuschlagSonst", line.DZuschlagSonst, 3);
            this.WriteDecimal("GZuschlagGgk", line.GZuschlagGgk, 3);
            this.WriteDecimal("JZuschlagFk", line.JZuschlagFk, 3);
            this.WriteDecimal("MZuschlagWagnis", line.MZuschlagWagnis, 3);
            this.WriteDecimal("OZuschlagGewinn", line.OZuschlagGewinn, 3);
            this.WriteEndElement();
        }
    }
}
