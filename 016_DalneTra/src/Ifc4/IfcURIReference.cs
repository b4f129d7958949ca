/*
 * Differs from IfcStringType only by reporting IFCURIREFERENCE; the constructor forwards the raw
 * string unchanged.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcURIReference : IfcStringType
  { 
    public override string TypeString()
    {
      return "IFCURIREFERENCE";
    }

    public IfcURIReference(string s) : base(s)
    {
    }

  }
} 
