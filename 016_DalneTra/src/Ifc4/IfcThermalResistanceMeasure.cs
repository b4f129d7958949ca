/*
 * Differs from IfcRealType only by reporting IFCTHERMALRESISTANCEMEASURE; the constructor forwards
 * the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcThermalResistanceMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCTHERMALRESISTANCEMEASURE";
    }

    public IfcThermalResistanceMeasure(string s) : base(s)
    {
    }

  }
} 
