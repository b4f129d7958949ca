/*
 * Holds one calculation record per month, Leistungsteil and price share (Preisanteil). It stores
 * index values, the change with and without reduction, and an optional percentage or predefined
 * factor.
 */
namespace AVAAbrechnung.BkIndex;

using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos.Attributes;


public class LtUrCalcData : IAvaCollectionItem
{
    public string Index
    {
        get { return GetIndex(CurrentMonth, Leistungsteil.Index, Preisanteil); }
    }

    public bool IsEqual(IAvaCollectionItem item)
    {
        // Every comparison returns false, including a comparison of an item with itself.
        return false;
    }

    public static string GetIndex(LeistungsZeitraum lz, string lt, int preisanteil)
    {
        // The key parts are joined with "|"; for example, a month index M, LT "03" and share 1
        // give "M|03|1".
        return lz.Index + "|" + lt + "|" + preisanteil;
    }

    #region Content

    public Leistungsteil Leistungsteil;
    public LeistungsteilCollection LeistungsteileWithSameBki = new();

    public string Bki;
    public int Preisanteil;

    public LeistungsZeitraum CurrentMonth;
    public LeistungsZeitraum LastChange;
    public decimal LastValue;

    public decimal CurrentValue;
    public decimal CurrentValueOriginal;
    public decimal BaseValue;
    public decimal Change;
    public decimal ChangeDeducted;

    public decimal? UrPercent;
    public decimal? UsedPredefinedVerkettungsfaktor;

    #endregion
}
