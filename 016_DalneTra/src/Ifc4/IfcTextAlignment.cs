/*
 * Differs from IfcStringType only by reporting IFCTEXTALIGNMENT; the constructor forwards the raw
 * string unchanged.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcTextAlignment : IfcStringType
  { 
    public override string TypeString()
    {
      return "IFCTEXTALIGNMENT";
    }

    public IfcTextAlignment(string s) : base(s)
    {
    }

  }
} 
