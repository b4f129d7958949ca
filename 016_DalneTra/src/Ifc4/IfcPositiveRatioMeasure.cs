/*
 * Builds on IfcRatioMeasure, an IfcRealType, changing only the reported name to
 * IFCPOSITIVERATIOMEASURE; the string is forwarded as given.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcPositiveRatioMeasure : IfcRatioMeasure
  { 
    public override string TypeString()
    {
      return "IFCPOSITIVERATIOMEASURE";
    }

    public IfcPositiveRatioMeasure(string s) : base(s)
    {
    }

  }
} 
