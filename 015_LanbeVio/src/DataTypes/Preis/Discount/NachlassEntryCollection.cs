/*
 * Stores the entries of one discount and copies each one through the NachlassEntry copy
 * constructor.
 */
using System.Text;

namespace LanbeVio.DataTypes.Preis.Discount;

public class NachlassEntryCollection : AvaCollection<NachlassEntry>
{
    public NachlassEntryCollection() : base(true)
    {
    }

    protected override AvaCollection<NachlassEntry> GetCollectionConstructor()
    {
        return new NachlassEntryCollection();
    }
    protected override NachlassEntry Copy(NachlassEntry item)
    {
        return new NachlassEntry(item);
    }

    /// <summary>
    /// Shows all nachlass in a single line string
    /// "L10%, S10%"
    /// </summary>
    /// <returns></returns>
    public string ToShortString()
    {
        StringBuilder builder = new StringBuilder();
        foreach (NachlassEntry e in this)
        {
            string s = e.ToShortString();
            // A separator goes only before non-empty text that follows earlier text, so empty
            // entries add no stray commas: "L10%", "" and "5%" give "L10%, 5%".
            if (!string.IsNullOrEmpty(s) && builder.Length > 0)
                builder.Append(", ");
            builder.Append(s);
        }
        return builder.ToString();
    }
}
