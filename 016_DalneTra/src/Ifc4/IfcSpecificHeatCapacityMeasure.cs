/*
 * Differs from IfcRealType only by reporting IFCSPECIFICHEATCAPACITYMEASURE; the constructor
 * forwards the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcSpecificHeatCapacityMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCSPECIFICHEATCAPACITYMEASURE";
    }

    public IfcSpecificHeatCapacityMeasure(string s) : base(s)
    {
    }

  }
} 
