/*
 * Holds Bm items in an AvaCollection and clones each item through Bm.Copy, so every copy keeps its
 * concrete subtype. GetDisplayLength measures the column width needed to show the item keys in a
 * given font.
 */
using System.Drawing;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Kalkulation;

public class BmCol : AvaCollection<Bm>
{
    public BmCol() : base(true)
    {
    }

    protected override AvaCollection<Bm> GetCollectionConstructor()
    {
        return new BmCol();
    }

    protected override Bm Copy(Bm item)
    {
        return Bm.Copy(item);
    }

    public int GetDisplayLength(Font f)
    {
        // The sample text sets a minimum width, so the column never gets narrower than it even
        // when all keys are shorter.
        var displayLength = PrintUtils.GetStringLengthDisplay("M000000", f);
        var maxLengthFromListOfString = PrintUtils.GetMaxLengthFromListOfString(GetKeys(), f);
        if (maxLengthFromListOfString > displayLength)
            return maxLengthFromListOfString;
        return displayLength;
    }
}
