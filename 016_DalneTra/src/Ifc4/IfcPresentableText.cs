/*
 * Differs from IfcStringType only by reporting IFCPRESENTABLETEXT; the constructor forwards the
 * raw string unchanged.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcPresentableText : IfcStringType
  { 
    public override string TypeString()
    {
      return "IFCPRESENTABLETEXT";
    }

    public IfcPresentableText(string s) : base(s)
    {
    }

  }
} 
