/*
 * Collection of labour cost rows with totals that are recomputed by walking all rows on each read.
 * An empty collection gives 0.
 */
namespace LanbeVio.DataTypes.Kalkulation.Auswertung;

public class LohnKostenCol : AvaCollection<LohnKosten>
{
    public LohnKostenCol() : base(true)
    {
    }

    protected override AvaCollection<LohnKosten> GetCollectionConstructor()
    {
        return new LohnKostenCol();
    }

    /// <summary>
    /// Returns the same instance, so copies share rows with the source.
    /// </summary>
    protected override LohnKosten Copy(LohnKosten item)
    {
        return item;
    }

    /// <summary>
    /// Adds quantities without regard to unit.
    /// </summary>
    public decimal SumMenge
    {
        get
        {
            var value = 0.0m;
            foreach (var lk in this)
            {
                value += lk.Menge;
            }
            return value;
        }
    }
    
    /// <summary>
    /// Adds the stored Gesamtkosten values rather than Menge times KostenEinheit.
    /// </summary>
    public decimal SumKosten
    {
        get
        {
            var value = 0.0m;
            foreach (var lk in this)
            {
                value += lk.Gesamtkosten;
            }
            return value;
        }
    }

    public decimal SumPreis
    {
        get
        {
            var value = 0.0m;
            foreach (var lk in this)
            {
                value += lk.Gesamtpreis;
            }
            return value;
        }
    }
}
