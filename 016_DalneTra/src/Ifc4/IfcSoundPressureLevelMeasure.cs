/*
 * Differs from IfcRealType only by reporting IFCSOUNDPRESSURELEVELMEASURE; the constructor
 * forwards the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcSoundPressureLevelMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCSOUNDPRESSURELEVELMEASURE";
    }

    public IfcSoundPressureLevelMeasure(string s) : base(s)
    {
    }

  }
} 
