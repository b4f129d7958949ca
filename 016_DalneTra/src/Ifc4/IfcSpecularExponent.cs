/*
 * Differs from IfcRealType only by reporting IFCSPECULAREXPONENT; the constructor forwards the raw
 * string unchanged.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcSpecularExponent : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCSPECULAREXPONENT";
    }

    public IfcSpecularExponent(string s) : base(s)
    {
    }

  }
} 
