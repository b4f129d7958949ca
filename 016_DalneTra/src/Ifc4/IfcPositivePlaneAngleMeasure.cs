/*
 * Builds on IfcPlaneAngleMeasure, itself an IfcRealType, changing only the reported name to
 * IFCPOSITIVEPLANEANGLEMEASURE and forwarding the raw string.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcPositivePlaneAngleMeasure : IfcPlaneAngleMeasure
  { 
    public override string TypeString()
    {
      return "IFCPOSITIVEPLANEANGLEMEASURE";
    }

    public IfcPositivePlaneAngleMeasure(string s) : base(s)
    {
    }

  }
} 
