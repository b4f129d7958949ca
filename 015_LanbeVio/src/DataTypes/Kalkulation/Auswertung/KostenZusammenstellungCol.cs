/*
 * Collection of cost summary rows with running totals. Each Sum property walks every row on each
 * read, so an empty collection gives 0 and a large one costs a full pass per access.
 */
namespace LanbeVio.DataTypes.Kalkulation.Auswertung;

public class KostenZusammenstellungCol : AvaCollection<KostenZusammenstellung>
{
    public KostenZusammenstellungCol() : base(true)
    {
    }

    public decimal SumLgKosten
    {
        get
        {
            var value = 0.0m;
            foreach (var lk in this)
            {
                value += lk.LgKosten;
            }
            return value;
        }
    }

    public decimal SumLgPreis
    {
        get
        {
            var value = 0.0m;
            foreach (var lk in this)
            {
                value += lk.LgPreis;
            }
            return value;
        }
    }
    /// <summary>
    /// Adds the stored Zuschlag values. They are not recomputed from LgPreis and LgKosten.
    /// </summary>
    public decimal SumZuschlag
    {
        get
        {
            var value = 0.0m;
            foreach (var lk in this)
            {
                value += lk.Zuschlag;
            }
            return value;
        }
    }

    /// <summary>
    /// Adds LgStunden over all rows, for example 2.5 and 4 give 6.5.
    /// </summary>
    public decimal SumStunden
    {
        get
        {
            var value = 0.0m;
            foreach (var lk in this)
            {
                value += lk.LgStunden;
            }
            return value;
        }
    }

    protected override AvaCollection<KostenZusammenstellung> GetCollectionConstructor()
    {
        return new KostenZusammenstellungCol();
    }

    /// <summary>
    /// Returns the same instance, so copies share their rows with the source.
    /// </summary>
    protected override KostenZusammenstellung Copy(KostenZusammenstellung item)
    {
        return item;
    }
}
