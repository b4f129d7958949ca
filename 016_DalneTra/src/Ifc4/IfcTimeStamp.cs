/*
 * Derives from IfcIntType rather than a real type, reporting IFCTIMESTAMP and forwarding the raw
 * string.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcTimeStamp : IfcIntType
  { 
    public override string TypeString()
    {
      return "IFCTIMESTAMP";
    }

    public IfcTimeStamp(string s) : base(s)
    {
    }

  }
} 
