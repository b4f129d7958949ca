/*
 * Differs from IfcRealType only by reporting IFCVAPORPERMEABILITYMEASURE; the constructor forwards
 * the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcVaporPermeabilityMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCVAPORPERMEABILITYMEASURE";
    }

    public IfcVaporPermeabilityMeasure(string s) : base(s)
    {
    }

  }
} 
