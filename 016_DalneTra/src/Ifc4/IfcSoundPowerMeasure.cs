/*
 * Differs from IfcRealType only by reporting IFCSOUNDPOWERMEASURE; the constructor forwards the
 * raw string unchanged.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcSoundPowerMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCSOUNDPOWERMEASURE";
    }

    public IfcSoundPowerMeasure(string s) : base(s)
    {
    }

  }
} 
