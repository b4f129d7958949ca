/*
 * Reports IFCRATIOMEASURE over IfcRealType and forwards the raw string; IfcPositiveRatioMeasure
 * derives from it.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcRatioMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCRATIOMEASURE";
    }

    public IfcRatioMeasure(string s) : base(s)
    {
    }

  }
} 
