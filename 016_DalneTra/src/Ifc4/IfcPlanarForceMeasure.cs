/*
 * Differs from IfcRealType only by reporting IFCPLANARFORCEMEASURE; the constructor forwards the
 * raw string unchanged.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcPlanarForceMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCPLANARFORCEMEASURE";
    }

    public IfcPlanarForceMeasure(string s) : base(s)
    {
    }

  }
} 
