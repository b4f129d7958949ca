/*
 * Differs from IfcRealType only by reporting IFCWARPINGCONSTANTMEASURE; the constructor forwards
 * the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcWarpingConstantMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCWARPINGCONSTANTMEASURE";
    }

    public IfcWarpingConstantMeasure(string s) : base(s)
    {
    }

  }
} 
