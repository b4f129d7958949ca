/*
 * Extends the closed profile with a required set of inner curve references. The base reads and
 * prints the outer curve first, and then this class handles the list.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcArbitraryProfileDefWithVoids : IfcArbitraryClosedProfileDef
	{
    SetOf_IfcCurve_1_n innerCurves;  // IfcCurve

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // firstItem separates the list items on its own, while ds.firstAttrib governs only the comma
      // before the list itself.
      bool firstItem = true;
      if (DebugListOpen(InnerCurves, ref ds.firstAttrib))
      {
        foreach (var id in innerCurves)
          DebugIfcId(id, ref firstItem);
        Console.Write(")");
      }
      if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCARBITRARYPROFILEDEFWITHVOIDS"; }
    public SetOf_IfcCurve_1_n InnerCurves { get { return innerCurves; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter c = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) c = RStepDelimiter.KommaParen;
      // innerCurves stays null unless a list begins. The loop adds each id ReadIfcId returns and
      // stops once ReadIfcId sets more to true.
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, c))
      {
        innerCurves = new SetOf_IfcCurve_1_n();
        bool more = false;
        while (!more)
        {
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref more))
            innerCurves.Add(id);
        }
        rs.reader.ReadListEnd(c);
      }
    }
  }
}
