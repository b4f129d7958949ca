/*
 * Keeps one entry per Leistungsgruppe or Unterleistungsgruppe, keyed by LgUlgGroupData.Index.
 * UpdateInfo merges the information from another entry into an existing one and raises the unit
 * and Zusatzposition flags on the parent group as well.
 */
namespace LanbeVio.DataTypes.Lb
{
  [Serializable]
  public class LgUlgGroupCollection : AvaCollection<LgUlgGroupData>
  {
    public LgUlgGroupCollection() : base(true)
    {
    }

    public LgUlgGroupCollection(LgUlgGroupCollection col)
      : base(col)
    {
    }

    protected override AvaCollection<LgUlgGroupData> GetCollectionConstructor()
    {
      return new LgUlgGroupCollection();
    }

    protected override LgUlgGroupData Copy(LgUlgGroupData item)
    {
      return new LgUlgGroupData(item);
    }

    public void UpdateInfo(LgUlgGroupData lugd)
    {
      // StichwortInternal is passed so that derived default keywords are not written back as
      // explicit values.
      UpdateInfo(lugd.Index, lugd.StichwortInternal, lugd.IsEinheitInGroup, lugd.IsZPosInGroup);
    }

    /// <summary>
    /// Flags are only ever set here and never cleared, and an empty keyword leaves the existing one
    /// in place. For a subgroup such as LG "01" with ULG "02" (index "0102"), the flag is also set
    /// on the group entry "01", but only if that entry exists.
    /// </summary>
    private void UpdateInfo(string index, string stichwort, bool hasEinheit, bool hasZPos)
    {
      var lgUlgData = this[index];
      if (!string.IsNullOrEmpty(stichwort))
        lgUlgData.Stichwort = stichwort;
      if (hasEinheit)
      {
        lgUlgData.IsEinheitInGroup = true;
        if (!lgUlgData.IsLgGroup)
        {
          var lgUlgData2 = new LgUlgGroupData() { Leistungsgruppe = lgUlgData.Leistungsgruppe };
          if (Contains(lgUlgData2.Index))
            this[lgUlgData2.Index].IsEinheitInGroup = true;
        }
      }
      if (hasZPos)
      {
        lgUlgData.IsZPosInGroup = true;
        if (!lgUlgData.IsLgGroup)
        {
          var lgUlgData3 = new LgUlgGroupData() { Leistungsgruppe = lgUlgData.Leistungsgruppe };
          if (Contains(lgUlgData3.Index))
            this[lgUlgData3.Index].IsZPosInGroup = true;
        }
      }
    }
  }
}
