/*
 * Writes a BkIndexCollection to XML in the layout BkIndexLoader reads back. Run emits the root
 * element with Version 1.0 and the four period values. It then writes one BkIndex element per
 * index, holding its name fields, note, items and predefined chaining factors. Element names come
 * from nameof on the properties, which mirrors how the loader matches them.
 */
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;

namespace LanbeVio.FileOperations.Internal.Prices;

public class BkIndexSaver : XmlSaver
{
    public BkIndexSaver(string path)
        : base(path, null)
    {
    }

    /// <summary>
    /// The root Version must stay equal to the version BkIndexLoader expects, or reading the saved
    /// file back fails its version check.
    /// </summary>
    public void Run(BkIndexCollection bkiCol)
    {
        WriteStartDocument();
        WriteStartElement("SYDANIX-AVA-BkIndex", "Version", "1.0");

        WriteInt("YearFrom", bkiCol.YearMonthFrom.Year);
        WriteInt("MonthFrom", bkiCol.YearMonthFrom.Month);
        WriteInt("YearTo", bkiCol.YearMonthTo.Year);
        WriteInt("MonthTo", bkiCol.YearMonthTo.Month);

        WriteBkiCol(bkiCol);

        WriteEndDocument();
    }

    private void WriteBkiCol(BkIndexCollection bkiCol)
    {
        foreach (var bkIndex in bkiCol)
        {
            WriteStartElement("BkIndex");
            WriteBool(nameof(bkIndex.IsActive), bkIndex.IsActive, true);

            WriteString(nameof(bkIndex.Name.Sachgebiet), bkIndex.Name.Sachgebiet);
            WriteString(nameof(bkIndex.Name.Lg), bkIndex.Name.Lg);
            WriteString(nameof(bkIndex.Name.Ulg), bkIndex.Name.Ulg);
            WriteString(nameof(bkIndex.Name.Preisanteil), bkIndex.Name.Preisanteil);

            WriteString(nameof(bkIndex.Name.SachgebietShort), bkIndex.Name.SachgebietShort);
            WriteString(nameof(bkIndex.Name.PreisanteilShort), bkIndex.Name.PreisanteilShort);

            WriteFormattedText(nameof(bkIndex.Notiz), bkIndex.Notiz);

            // Items are written before factors; the loader accepts either order because it
            // switches on element names.
            WriteBkiItems(bkIndex);
            WriteVerkettungsfaktorCol(bkIndex.PredefinedVerkettungsfaktorCol);

            WriteEndElement();
        }
    }

    private void WriteBkiItems(BkIndex bki)
    {
        foreach (BkIndexItem item in bki)
        {
            WriteStartElement("Item");
            
            WriteInt(nameof(item.PreisbasisYear), item.PreisbasisYear);
            WriteInt(nameof(item.Year), item.Year);
            WriteInt(nameof(item.Month), item.Month);
            // Item values pass 2 and chaining factors pass 4 as WriteDecimal's last argument, so
            // the two kinds are written with different settings.
            WriteDecimal(nameof(item.Value), item.Value, 2);
            WriteEndElement();
        }
    }

    private void WriteVerkettungsfaktorCol(BkiVerkettungsfaktorCollection vfCol)
    {
        foreach (BkiVerkettungsfaktor vf in vfCol)
        {
            WriteStartElement("Verkettungsfaktor");

            WriteInt(nameof(vf.BaseYear), vf.BaseYear);
            WriteInt(nameof(vf.TargetYear), vf.TargetYear);
            WriteDecimal(nameof(vf.Factor), vf.Factor, 4);
            WriteEndElement();
        }
    }
}
