/*
 * Differs from IfcRealType only by reporting IFCTHERMALADMITTANCEMEASURE; the constructor forwards
 * the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcThermalAdmittanceMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCTHERMALADMITTANCEMEASURE";
    }

    public IfcThermalAdmittanceMeasure(string s) : base(s)
    {
    }

  }
} 
