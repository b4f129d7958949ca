/*
 * Differs from IfcRealType only by reporting IFCPOWERMEASURE; the constructor forwards the raw
 * string.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcPowerMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCPOWERMEASURE";
    }

    public IfcPowerMeasure(string s) : base(s)
    {
    }

  }
} 
