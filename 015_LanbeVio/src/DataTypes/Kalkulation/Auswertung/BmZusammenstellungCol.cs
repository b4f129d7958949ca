/*
 * Holds summary rows and gives sums over them, either for one BmType or for all rows when
 * BmType.None is passed. The sums are recomputed from the current rows on each call.
 */
namespace LanbeVio.DataTypes.Kalkulation.Auswertung;

public class BmZusammenstellungCol : AvaCollection<BmZusammenstellung>
{
    public BmZusammenstellungCol() : base(true)
    {
    }

    /// <summary>
    /// With BmType.None no row is skipped. For example, rows with Kosten 100 and 50 of different
    /// types sum to 150, and to 100 when only the first row's type is asked for.
    /// </summary>
    public decimal GetSumKosten(BmType type)
    {
        var value = 0.0m;
        foreach (var bm in this)
        {
            if (type != BmType.None && type != bm.Type)
            {
                continue;
            }

            value += bm.Kosten;
        }

        return value;
    }

    public decimal GetSumPreis(BmType type)
    {
        var value = 0.0m;
        foreach (var bm in this)
        {
            if (type != BmType.None && type != bm.Type)
            {
                continue;
            }

            value += bm.Preis;
        }

        return value;
    }

    public decimal GetSumZuschlag(BmType type)
    {
        var value = 0.0m;
        foreach (var bm in this)
        {
            if (type != BmType.None && type != bm.Type)
            {
                continue;
            }

            value += bm.Zuschlag;
        }

        return value;
    }

    /// <summary>
    /// Returns object. For BmType.None it is a boxed int 100 and no rows are read; otherwise it is
    /// a boxed decimal sum of KostenPercent. Callers must handle both boxed types.
    /// </summary>
    public object GetSumPercent(BmType type)
    {
        if (type == BmType.None)
        {
            return 100;
        }

        var value = 0.0m;
        foreach ( var bm in this)
        {
            if (type != bm.Type)
            {
                continue;
            }

            value += bm.KostenPercent;
        }
        return value;
    }

    protected override AvaCollection<BmZusammenstellung> GetCollectionConstructor()
    {
        return new BmZusammenstellungCol();
    }

    /// <summary>
    /// Returns the same instance, so a copied collection shares its rows with the source.
    /// </summary>
    protected override BmZusammenstellung Copy(BmZusammenstellung item)
    {
        return item;
    }
}
