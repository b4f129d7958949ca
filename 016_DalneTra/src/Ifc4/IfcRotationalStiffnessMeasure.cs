/*
 * Differs from IfcRealType only by reporting IFCROTATIONALSTIFFNESSMEASURE; the constructor
 * forwards the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcRotationalStiffnessMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCROTATIONALSTIFFNESSMEASURE";
    }

    public IfcRotationalStiffnessMeasure(string s) : base(s)
    {
    }

  }
} 
