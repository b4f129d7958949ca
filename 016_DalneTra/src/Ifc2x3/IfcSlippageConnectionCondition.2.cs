/*
 * Reads three optional slippage lengths after the base connection condition's attributes and
 * prints them for debugging. The base reads with nesting raised so its last attribute ends with a
 * comma. Only the third length, the final attribute, may close the parameter list, and only at
 * nesting zero.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
  public class IfcSlippageConnectionCondition : IfcStructuralConnectionCondition {
    IfcLengthMeasure slippageX;
    IfcLengthMeasure slippageY;
    IfcLengthMeasure slippageZ;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(slippageX, ref ds.firstAttrib);
      IfcType.DebugType(slippageY, ref ds.firstAttrib);
      IfcType.DebugType(slippageZ, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCSLIPPAGECONNECTIONCONDITION"; }
    public IfcLengthMeasure SlippageX { get { return slippageX; }  }
    public IfcLengthMeasure SlippageY { get { return slippageY; }  }
    public IfcLengthMeasure SlippageZ { get { return slippageZ; }  }
    /// <summary>
    /// Incrementing before the base call and decrementing after it restores the caller's nesting
    /// level, which the delimiter choice below depends on.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      string s;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s)) {
        slippageX = new IfcLengthMeasure(s);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s)) {
        slippageY = new IfcLengthMeasure(s);
      }
      // X and Y always end with a comma; the switch is placed just before Z because only the final
      // attribute can meet the closing parenthesis.
      if (rs.reader.nesting == 0)
        delimiter = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s)) {
        slippageZ = new IfcLengthMeasure(s);
      }
    }
  }
}
