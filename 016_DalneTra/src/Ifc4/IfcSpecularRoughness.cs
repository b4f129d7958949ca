/*
 * Differs from IfcRealType only by reporting IFCSPECULARROUGHNESS; the constructor forwards the
 * raw string unchanged.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcSpecularRoughness : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCSPECULARROUGHNESS";
    }

    public IfcSpecularRoughness(string s) : base(s)
    {
    }

  }
} 
