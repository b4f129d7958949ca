/*
 * Differs from IfcRealType only by reporting IFCTEMPERATUREGRADIENTMEASURE; the constructor
 * forwards the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcTemperatureGradientMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCTEMPERATUREGRADIENTMEASURE";
    }

    public IfcTemperatureGradientMeasure(string s) : base(s)
    {
    }

  }
} 
