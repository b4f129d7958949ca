/*
 * Differs from IfcRealType only by reporting IFCSOUNDPOWERLEVELMEASURE; the constructor forwards
 * the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcSoundPowerLevelMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCSOUNDPOWERLEVELMEASURE";
    }

    public IfcSoundPowerLevelMeasure(string s) : base(s)
    {
    }

  }
} 
