/*
 * Records, per calc group, whether a position's alternative is switched on, in a collection keyed
 * by the calc group's index.
 */
using static LanbeVio.Logics.Calculations.CalcEnums;


namespace LanbeVio.DataTypes.Pos.Attributes;

[Serializable]
public class PositionAlternative : IAvaCollectionItem
{
    public string CalcGroupString;
    public bool HasSetAlternativeMenge;
    public bool IsTurnedOn;

    /// <summary>
    /// A null calc group is stored as null but shows as an empty Index, so IsEqual treats a null
    /// group and an empty group as the same.
    /// </summary>
    public PositionAlternative() : this((string)null)
    {
    }

    public PositionAlternative(string calcGroup)
    {
        IsTurnedOn = true;
        CalcGroupString = calcGroup;
    }

    public PositionAlternative(PositionAlternative pa)
    {
        CalcGroupString = pa.CalcGroupString;
        HasSetAlternativeMenge = pa.HasSetAlternativeMenge;
        IsTurnedOn = pa.IsTurnedOn;
    }

    public string Index => CalcGroupString ?? "";

    public bool IsEqual(IAvaCollectionItem item)
    {
        if (item is PositionAlternative pa)
        {
            return pa.Index == Index &&
                   pa.HasSetAlternativeMenge == HasSetAlternativeMenge &&
                   pa.IsTurnedOn == IsTurnedOn;
        }

        return false;
    }
}

[Serializable]
public class PositionAlternativeCollection : AvaCollection<PositionAlternative>
{
    public PositionAlternativeCollection() : base(true)
    {
    }

    protected override AvaCollection<PositionAlternative> GetCollectionConstructor()
    {
        return new PositionAlternativeCollection();
    }

    protected override PositionAlternative Copy(PositionAlternative item)
    {
        return new PositionAlternative(item);
    }

    /// <summary>
    /// Adds an entry for the group if it is missing, and a new entry starts switched on. It then
    /// sets the flag, so calling this twice for one group still leaves a single entry.
    /// </summary>
    public void SetEnabled(ICalcGroup cg, bool enabled)
    {
        if (!Contains(cg.Index))
        {
            Add(new PositionAlternative(cg.Index));
        }

        this[cg.Index].IsTurnedOn = enabled;
    }
}
