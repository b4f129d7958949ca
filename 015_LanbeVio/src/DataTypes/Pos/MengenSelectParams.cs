/*
 * Carries the options a quantity selection runs with: quantity type, calculation groups, price
 * group, filter, rounding settings and several flags.
 */
using LanbeVio.Config.Settings;
using static LanbeVio.Logics.Calculations.CalcEnums;
using static LanbeVio.DataTypes.Project.Spiegel.Variantengruppe;
using LanbeVio.DataTypes.Pos.Menge;

namespace LanbeVio.DataTypes.Pos;

public class MengenSelectParams
{
    public MType Type;
    public List<ICalcGroup> CalcGroups;
    public IPriceGroup PriceGroup;
    public ICalcFilter CalcFilter;
    public SettingsMengenRounding Mro;

    public bool PrintByKg;
    public bool YearMonthDependent;
    public bool UseEstimatedMenge;
    public bool OnlyWesentlich;

    public MengenSelectParams()
    {
        Type = MType.None;
        CalcGroups = new List<ICalcGroup>();
        PriceGroup = null;
        CalcFilter = null;
        Mro = new SettingsMengenRounding();
        YearMonthDependent = false;
        UseEstimatedMenge = false;
        OnlyWesentlich = false;
    }

    /// <summary>
    /// Chains to no other constructor, so Type, Mro and the flags keep their language defaults and
    /// only the group list is set.
    /// </summary>
    public MengenSelectParams(ICalcGroup cg)
    {
        CalcGroups = [cg];
    }

    public ICalcGroup CalcGroup
    {
        // Yields the first group, or null when the list is empty.
        get => CalcGroups.FirstOrDefault();
    }
}
