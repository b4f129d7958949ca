/*
 * Real-valued IfcRealType reporting IFCTIMEMEASURE; the constructor forwards the raw string
 * unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcTimeMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCTIMEMEASURE";
    }

    public IfcTimeMeasure(string s) : base(s)
    {
    }

  }
} 
