/*
 * Adds a set of inner-curve ids to the closed profile, whose outer curve is read by the parent
 * class. ReadStep runs the parent chain first and then reads the inner-curve list. DoDebug prints
 * the parent attributes and then the list in parentheses. The inner curves have no resolver, so
 * callers get raw ids.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcArbitraryProfileDefWithVoids : IfcArbitraryClosedProfileDef
  {

    #region IfcArbitraryProfileDefWithVoids attributes
    SetOf_IfcCurve_1_n innerCurves;
    #endregion

    #region DoDebug
  public override void DoDebug(ref DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    // The list elements use their own first flag, apart from ds.firstAttrib.
    bool first = true;
    if (DebugListOpen(InnerCurves, ref ds.firstAttrib))
    {
      foreach (IfcId ff in InnerCurves)
      {
        DebugIfcId(ff, ref first);
      }
      Console.Write(")");
    }
    if (ds.nesting == 0)
      Console.WriteLine(")");
  }
    #endregion
    #region TypeString

    public override string TypeString()
    {
      return "IFCARBITRARYPROFILEDEFWITHVOIDS";
    }
    #endregion

    #region Attribute Accessors

    public SetOf_IfcCurve_1_n InnerCurves
    {
      get { return innerCurves; }
    }

    #endregion
    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      // With nesting raised, IfcArbitraryClosedProfileDef reads the outer curve with a comma,
      // because the inner-curve list comes after it.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter del = RStepDelimiter.Komma;
      // The list is the last attribute, so at nesting zero the list end is read with KommaParen.
      if (rs.reader.nesting == 0)
        del = RStepDelimiter.KommaParen;
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, del))
      {
        innerCurves = new SetOf_IfcCurve_1_n();
        bool last = false;
        while (!last)
        {
          IfcId id;
          // Elements are read until ReadIfcId sets last; only successful reads are added. If the
          // list never opens, innerCurves stays null.
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref last))
            innerCurves.Add(id);
        }
        rs.reader.ReadListEnd(del);
      }
    }
    #endregion
  }
}
