/*
 * Differs from IfcRealType only by reporting IFCTORQUEMEASURE; the constructor forwards the raw
 * string unchanged.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcTorqueMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCTORQUEMEASURE";
    }

    public IfcTorqueMeasure(string s) : base(s)
    {
    }

  }
} 
