/*
 * Differs from IfcStringType only by reporting IFCTEXTTRANSFORMATION; the constructor forwards the
 * raw string unchanged.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcTextTransformation : IfcStringType
  { 
    public override string TypeString()
    {
      return "IFCTEXTTRANSFORMATION";
    }

    public IfcTextTransformation(string s) : base(s)
    {
    }

  }
} 
