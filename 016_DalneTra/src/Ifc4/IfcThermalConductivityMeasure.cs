/*
 * Differs from IfcRealType only by reporting IFCTHERMALCONDUCTIVITYMEASURE; the constructor
 * forwards the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcThermalConductivityMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCTHERMALCONDUCTIVITYMEASURE";
    }

    public IfcThermalConductivityMeasure(string s) : base(s)
    {
    }

  }
} 
