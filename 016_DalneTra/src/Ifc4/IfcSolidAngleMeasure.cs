/*
 * Differs from IfcRealType only by reporting IFCSOLIDANGLEMEASURE; the constructor forwards the
 * raw string unchanged.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcSolidAngleMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCSOLIDANGLEMEASURE";
    }

    public IfcSolidAngleMeasure(string s) : base(s)
    {
    }

  }
} 
