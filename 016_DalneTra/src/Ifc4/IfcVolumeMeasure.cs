/*
 * Differs from IfcRealType only by reporting IFCVOLUMEMEASURE; the constructor forwards the raw
 * string unchanged.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcVolumeMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCVOLUMEMEASURE";
    }

    public IfcVolumeMeasure(string s) : base(s)
    {
    }

  }
} 
