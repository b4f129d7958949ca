/*
 * Differs from IfcRealType only by reporting IFCROTATIONALFREQUENCYMEASURE; the constructor
 * forwards the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcRotationalFrequencyMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCROTATIONALFREQUENCYMEASURE";
    }

    public IfcRotationalFrequencyMeasure(string s) : base(s)
    {
    }

  }
} 
