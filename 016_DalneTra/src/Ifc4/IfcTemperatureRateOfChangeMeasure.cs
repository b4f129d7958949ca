/*
 * Differs from IfcRealType only by reporting IFCTEMPERATURERATEOFCHANGEMEASURE as its name; the
 * constructor forwards the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcTemperatureRateOfChangeMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCTEMPERATURERATEOFCHANGEMEASURE";
    }

    public IfcTemperatureRateOfChangeMeasure(string s) : base(s)
    {
    }

  }
} 
