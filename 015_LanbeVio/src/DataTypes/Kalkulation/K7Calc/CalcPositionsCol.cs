/*
 * Collection of calculation positions, built either from a project's positions or from the K7
 * entries of calculation data. UpdateFromCalcData then attaches K7 entries to items whose key
 * matches the entry's PosIndex.
 */
using LanbeVio.DataTypes.Pos.Attributes;
namespace LanbeVio.DataTypes.Kalkulation.K7Calc;

using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;

public class CalcPositionsCol : AvaCollection<CalcPosition>
{
    public CalcPositionsCol() : base(true)
    {
    }

    #region GetNumberOfCalcData

    /// <summary>
    /// K7 entries without a matching item are ignored. An item keeps its current K7 when it is
    /// equal to the incoming one; otherwise the incoming instance replaces it.
    /// </summary>
    public void UpdateFromCalcData(KalkulationData cd, AvaError ae)
    {
        foreach (var k7 in cd.K7Col)
        {
            if (!Contains(k7.PosIndex))
            {
                continue;
            }

            if (this[k7.PosIndex].K7 != null && this[k7.PosIndex].K7.IsEqual(k7))
            {
                continue;
            }

            this[k7.PosIndex].K7 = k7;
        }
    }

    protected override AvaCollection<CalcPosition> GetCollectionConstructor()
    {
        return new CalcPositionsCol();
    }

    /// <summary>
    /// Returns the same instance, so copies share positions with the source.
    /// </summary>
    protected override CalcPosition Copy(CalcPosition item)
    {
        return item;
    }

    #endregion GetNumberOfCalcData
    #region Init

    /// <summary>
    /// Creates one item per project position with no K7. An item counts as calculable only when its
    /// Position has a unit set.
    /// </summary>
    public static CalcPositionsCol InitCalcData(LvProjectData project)
    {
        var col = new CalcPositionsCol();

        foreach (var pos in project.Positions)
        {
            var clp = new CalcPosition(pos) { IsCalcAble = EinheitClass.IsSet(pos.Einheit)};
            col.Add(clp);
        }

        return col;
    }

    /// <summary>
    /// Creates one K7-backed item per entry with no Position, and every such item is calculable.
    /// </summary>
    public static CalcPositionsCol InitPositionsColFromCalcData(KalkulationData kalkulationData)
    {
        var col = new CalcPositionsCol();

        foreach (var k7 in kalkulationData.K7Col)
        {
            var clp = new CalcPosition(k7) { IsCalcAble = true};
            col.Add(clp);
        }

        return col;
    }

    #endregion Init
}
