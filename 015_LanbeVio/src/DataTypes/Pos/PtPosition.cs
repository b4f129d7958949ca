/*
 * Position backed by a PositionstextContent whose Kurztext serves as the keyword; copies share
 * that content object, it belongs to every calc group and is never optional.
 */
using System.Collections.Generic;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.DataTypes.Pos;

public class PtPosition : Position
{
  #region -- properties --

  private readonly PositionstextContent _pt;
  #endregion
  #region -- constructors --

  public PtPosition(PositionstextContent pt)
  {
    _pt = pt;
  }
  
  /// <summary>
  /// Hides the base field: code holding a Position reference still reads the base Stichwort, not
  /// the content's Kurztext.
  /// </summary>
  public new string Stichwort 
  {
    get => _pt.Kurztext;
    set => _pt.Kurztext = value;
  }
  #endregion

  #region -- Copy (2) --

  public PtPosition(PtPosition pt) : this(pt._pt) { }
  public override Position Copy() => new PtPosition(_pt);
  #endregion

  public override bool IsPosInCalcGroup(List<ICalcGroup> cg)
  {
    return true;
  }

  public override bool IsOptional()
  {
    return false;
  }
}
