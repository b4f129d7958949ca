/*
 * Differs from IfcRealType only by reporting IFCWARPINGMOMENTMEASURE; the constructor forwards the
 * raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcWarpingMomentMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCWARPINGMOMENTMEASURE";
    }

    public IfcWarpingMomentMeasure(string s) : base(s)
    {
    }

  }
} 
