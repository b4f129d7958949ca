/*
 * Differs from IfcRealType only by reporting IFCTHERMALEXPANSIONCOEFFICIENTMEASURE as its name;
 * the constructor forwards the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcThermalExpansionCoefficientMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCTHERMALEXPANSIONCOEFFICIENTMEASURE";
    }

    public IfcThermalExpansionCoefficientMeasure(string s) : base(s)
    {
    }

  }
} 
