/*
 * Differs from IfcRealType only by reporting IFCTHERMALTRANSMITTANCEMEASURE; the constructor
 * forwards the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcThermalTransmittanceMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCTHERMALTRANSMITTANCEMEASURE";
    }

    public IfcThermalTransmittanceMeasure(string s) : base(s)
    {
    }

  }
} 
