/*
 * Collection of surcharge rows with totals that are recomputed by walking all rows on each read.
 * An empty collection gives 0.
 */
namespace LanbeVio.DataTypes.Kalkulation.Auswertung;

public class ZuschlagZusammenstellungCol : AvaCollection<ZuschlagZusammenstellung>
{
    public ZuschlagZusammenstellungCol() : base(true)
    {
    }

    protected override AvaCollection<ZuschlagZusammenstellung> GetCollectionConstructor()
    {
        return new ZuschlagZusammenstellungCol();
    }

    /// <summary>
    /// Returns the same instance, so copies share rows with the source.
    /// </summary>
    protected override ZuschlagZusammenstellung Copy(ZuschlagZusammenstellung item)
    {
        return item;
    }

    public decimal SumKosten
    {
        get
        {
            var value = 0.0m;
            foreach (var zuz in this)
            {
                value += zuz.Kostenbasis;
            }

            return value;
        }
    }

    public decimal SumZuschlag
    {
        get
        {
            var value = 0.0m;
            foreach (var zuz in this)
            {
                value += zuz.Zuschlag;
            }

            return value;
        }
    }

    /// <summary>
    /// Since each Preis is Kostenbasis plus Zuschlag, this equals SumKosten plus SumZuschlag. For
    /// example, rows 200+30 and 100+10 give 340.
    /// </summary>
    public decimal SumPreis
    {
        get
        {
            var value = 0.0m;
            foreach (var zuz in this)
            {
                value += zuz.Preis;
            }

            return value;
        }
    }
}
