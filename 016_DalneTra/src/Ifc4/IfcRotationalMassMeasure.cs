/*
 * Differs from IfcRealType only by reporting IFCROTATIONALMASSMEASURE; the constructor forwards
 * the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcRotationalMassMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCROTATIONALMASSMEASURE";
    }

    public IfcRotationalMassMeasure(string s) : base(s)
    {
    }

  }
} 
