/*
 * Differs from IfcRealType only by reporting IFCSOUNDPRESSUREMEASURE; the constructor forwards the
 * raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcSoundPressureMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCSOUNDPRESSUREMEASURE";
    }

    public IfcSoundPressureMeasure(string s) : base(s)
    {
    }

  }
} 
