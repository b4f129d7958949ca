/*
 * Holds the per-group data for a Leistungsgruppe or Unterleistungsgruppe: its keyword, its origin,
 * and whether any member has a unit or is a Zusatzposition. Instances are built from position
 * texts, from positions or by copying, and are keyed by Index inside LgUlgGroupCollection. When no
 * explicit keyword is stored, Stichwort derives a default from LogicItemLoad.
 */
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Lb
{
  [Serializable]
  public class LgUlgGroupData : IAvaCollectionItem
  {
    public bool IsEinheitInGroup;
    public bool IsZPosInGroup;
    public string Leistungsgruppe;
    public string Unterleistungsgruppe;
    public PosHerkunft Herkunft;
    private string _stichwort;
    /// <summary>
    /// An empty stored keyword falls back to the default of the subgroup when Unterleistungsgruppe
    /// is set, and otherwise to the default of the group.
    /// </summary>
    public string Stichwort
    {
      get
      {
        if (!string.IsNullOrEmpty(_stichwort))
          return _stichwort;
        if (!string.IsNullOrEmpty(Unterleistungsgruppe))
          return LogicItemLoad.GetDefaultUlgStichwort(Leistungsgruppe, Unterleistungsgruppe);
        return LogicItemLoad.GetDefaultLgStichwort(Leistungsgruppe);
      }
      set
      {
        _stichwort = value;
      }
    }
    /// <summary>
    /// Returns only the explicitly stored keyword, without the default fallback.
    /// </summary>
    public string StichwortInternal
    {
      get
      {
        return _stichwort;
      }
    }

    public LgUlgGroupData()
    {
      IsEinheitInGroup = false;
      IsZPosInGroup = false;
      Leistungsgruppe = "";
      Stichwort = "";
      Unterleistungsgruppe = "";
      Herkunft = PosHerkunft.Standard;
    }

    private LgUlgGroupData(string lg, string ulg, string stichwort, PosHerkunft herkunft, bool isEinheitInGroup, bool isZPosInGroup)
    {
      IsEinheitInGroup = isEinheitInGroup;
      IsZPosInGroup = isZPosInGroup;
      Leistungsgruppe = lg;
      Unterleistungsgruppe = ulg;
      Stichwort = stichwort;
      Herkunft = herkunft;
    }

    /// <summary>
    /// Uses the getter, so the result is true only when there is neither a stored keyword nor a
    /// default one.
    /// </summary>
    public bool IsDefault()
    {
      return string.IsNullOrEmpty(Stichwort);
    }

    /// <summary>
    /// Only Lg and Ulg texts give a keyword. Other types store "" and so fall back to the default.
    /// </summary>
    public LgUlgGroupData(Positionstext pt, int contentId)
      : this(pt.Leistungsgruppe, pt.Unterleistungsgruppe, pt.Typ == PosTyp.Lg || pt.Typ == PosTyp.Ulg ? pt.GetKurztext(contentId, "") : "", pt.Herkunft, EinheitClass.IsSet(pt.GetEinheit(contentId, "")), pt.IsZusatzposition)
    {
    }

    public LgUlgGroupData(Position pos)
      : this(pos.Leistungsgruppe, pos.Unterleistungsgruppe, pos.Typ == PosTyp.Lg || pos.Typ == PosTyp.Ulg ? pos.Stichwort : "", pos.Herkunft, EinheitClass.IsSet(pos.Einheit), pos.IsZusatzposition)
    {
    }

    /// <summary>
    /// Copies the raw _stichwort, so a derived default is not frozen into the copy.
    /// </summary>
    public LgUlgGroupData(LgUlgGroupData data)
      : this(data.Leistungsgruppe, data.Unterleistungsgruppe, data._stichwort, data.Herkunft, data.IsEinheitInGroup, data.IsZPosInGroup)
    {
    }

    public bool IsLgGroup
    {
      get
      {
        return !string.IsNullOrEmpty(Leistungsgruppe) && string.IsNullOrEmpty(Unterleistungsgruppe);
      }
    }

    /// <summary>
    /// Example: "01" + "02" gives "0102". A plain group has the index "01".
    /// </summary>
    public string Index
    {
      get
      {
        return Leistungsgruppe + Unterleistungsgruppe;
      }
    }

    public bool IsEqual(IAvaCollectionItem item)
    {
      if (item is not LgUlgGroupData lgUlgData)
        return false;
      // Herkunft is ignored, and Stichwort is compared with its defaults applied.
      return IsEinheitInGroup == lgUlgData.IsEinheitInGroup && IsZPosInGroup == lgUlgData.IsZPosInGroup && Leistungsgruppe == lgUlgData.Leistungsgruppe && Stichwort == lgUlgData.Stichwort && Unterleistungsgruppe == lgUlgData.Unterleistungsgruppe;
    }

    public override string ToString()
    {
      return Index + " " + Stichwort;
    }
  }
}
