/*
 * Holds Positionstext items in an AvaCollection and copies each item through the Positionstext
 * copy constructor. It adds two queries over the whole set: the widest display width among the
 * main contents' Einheit strings, and the groups of one Leistungsbuch that a given group
 * collection lacks.
 */
namespace LanbeVio.DataTypes.Pos;

public sealed class PositionstextCollection : AvaCollection<Positionstext>
{
    public PositionstextCollection() : base(true)
    {
    }

    public PositionstextCollection(List<Positionstext> ptList) : base(ptList, true)
    {
    }

    public PositionstextCollection(PositionstextCollection ptCol) : base(ptCol.ToList(), true)
    {
    }

    protected override AvaCollection<Positionstext> GetCollectionConstructor()
    {
        return new PositionstextCollection();
    }

    protected override Positionstext Copy(Positionstext item)
    {
        return new Positionstext(item);
    }

    /// <summary>
    /// The width of 'Stk' is the minimum. Each distinct set Einheit string is measured once,
    /// without spacing, and the widest wins. Only content 0 of each text is read, so alternatives
    /// don't count.
    /// </summary>
    public int GetEinheitDisplayLength(System.Drawing.Font f, bool ehAntiSuperscript)
    {
        var length = Logics.PrintUtils.GetStringLengthDisplay("Stk", f);
        var resultList = new HashSet<string>();
        foreach (var pt in this)
        {
            var eh = pt.GetEinheit(0);
            if (Attributes.EinheitClass.IsSet(eh))
            {
                var s = Attributes.EinheitClass.ToString(eh, ehAntiSuperscript);
                if (!resultList.Add(s))
                {
                    continue;
                }
                var tmpLength = Logics.PrintUtils.GetStringLengthDisplayNoSpacing(s, f);
                if (tmpLength > length)
                {
                    length = tmpLength;
                }
            }
        }
        return length;
    }

    /// <summary>
    /// Only items whose Leistungsbuch is the same object as selectedLb and whose Leistungsgruppe is
    /// non-empty count. A group already in gesamtLgUlgCol, or added earlier in this loop, is
    /// skipped, so each new group appears once in the result.
    /// </summary>
    public Lb.LgUlgGroupCollection ComplementLgUlgGroups(Lb.LgUlgGroupCollection gesamtLgUlgCol, Lb.Leistungsbuch selectedLb)
    {
        Lb.LgUlgGroupCollection newGroups = [];
        foreach (var pos in this.Where(pos => ReferenceEquals(pos.Leistungsbuch, selectedLb) && !string.IsNullOrEmpty(pos.Leistungsgruppe)))
        {
            var group = new Lb.LgUlgGroupData(pos, 0);
            if (gesamtLgUlgCol.Contains(group))
            {
                continue;
            }
            else if (newGroups.Contains(group))
            {
                continue;
            }
            else
            {
                newGroups.Add(group);
            }
        }
        return newGroups;
    }
}
