/*
 * Holds a collection of LV containers and initializes or recalculates its Koko entries, skipping
 * every other container type.
 */
using System.Linq;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;

namespace AVAKostenKontrolle;

public class KokoData
{
    public LvContainerCollection LvCol = new LvContainerCollection();

    /// <summary>
    /// True only if some initialized Koko container has a non-empty Umrechnungsprozente list; an
    /// empty collection gives false.
    /// </summary>
    public bool PreisumrechnungExists => LvCol.OfType<LvContainerKoko>().Any(lv => lv.IsInitialized && lv.AbreData.Umrechnungsprozente.Count > 0);

    public void InitData(DataControl dc, AvaError ae, bool onlyNew = true)
    {
        foreach (LvContainer lv in LvCol)
        {
            LvContainerKoko? lvk = lv as LvContainerKoko;
            if (lvk == null)
                continue;

            // With onlyNew false, already initialized containers are initialized again.
            if (onlyNew && lvk.IsInitialized)
                continue;

            lvk.Initialize(dc, ae);
        }
    }

    public void ReCalculate(DataControl dc, AvaError ae)
    {
        foreach (LvContainer lv in LvCol)
        {
            LvContainerKoko? lvk = lv as LvContainerKoko;
            if (lvk == null)
                continue;

            lvk.Calculate(dc, ae);
        }
    }
}
