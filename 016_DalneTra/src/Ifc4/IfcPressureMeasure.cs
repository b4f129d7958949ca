/*
 * Differs from IfcRealType only by reporting IFCPRESSUREMEASURE; the constructor forwards the raw
 * string unchanged.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcPressureMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCPRESSUREMEASURE";
    }

    public IfcPressureMeasure(string s) : base(s)
    {
    }

  }
} 
