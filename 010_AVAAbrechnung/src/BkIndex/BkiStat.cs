/*
 * Holds one month's index figures (current, rebased and base value) for storage in an
 * AvaCollection, keyed by the month's index; PredefinedVerkettungsfaktor is left out of the
 * IsEqual comparison.
 */
namespace AVAAbrechnung.BkIndex;

using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;

public class BkiStat : IAvaCollectionItem
{
    public string Index
    {
        get { return CurrentMonth.Index; }
    }

    public bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not BkiStat bkiStat)
        {
            return false;
        }
        return CurrentMonth.IsEqual(bkiStat.CurrentMonth)
            && CurrentBki == bkiStat.CurrentBki
            && CurrentBkiRebased == bkiStat.CurrentBkiRebased
            && BaseBki == bkiStat.BaseBki;
    }

    public LeistungsZeitraum CurrentMonth;
    public decimal CurrentBki;
    public decimal CurrentBkiRebased;
    public decimal BaseBki;

    public decimal? PredefinedVerkettungsfaktor;
}
