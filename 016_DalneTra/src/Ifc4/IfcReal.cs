/*
 * Plain real value: IfcRealType with the type name IFCREAL and the raw string forwarded.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcReal : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCREAL";
    }

    public IfcReal(string s) : base(s)
    {
    }

  }
} 
