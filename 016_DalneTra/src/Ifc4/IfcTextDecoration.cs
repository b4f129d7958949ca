/*
 * Differs from IfcStringType only by reporting IFCTEXTDECORATION; the constructor forwards the raw
 * string unchanged.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcTextDecoration : IfcStringType
  { 
    public override string TypeString()
    {
      return "IFCTEXTDECORATION";
    }

    public IfcTextDecoration(string s) : base(s)
    {
    }

  }
} 
