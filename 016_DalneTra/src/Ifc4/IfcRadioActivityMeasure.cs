/*
 * Differs from IfcRealType only by reporting IFCRADIOACTIVITYMEASURE; the constructor forwards the
 * raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcRadioActivityMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCRADIOACTIVITYMEASURE";
    }

    public IfcRadioActivityMeasure(string s) : base(s)
    {
    }

  }
} 
