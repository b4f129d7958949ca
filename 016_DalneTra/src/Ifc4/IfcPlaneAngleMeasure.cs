/*
 * Reports IFCPLANEANGLEMEASURE over IfcRealType and forwards the raw string;
 * IfcPositivePlaneAngleMeasure builds on it.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcPlaneAngleMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCPLANEANGLEMEASURE";
    }

    public IfcPlaneAngleMeasure(string s) : base(s)
    {
    }

  }
} 
