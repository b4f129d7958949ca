/*
 * Reuses IfcInteger except for the type name IFCPOSITIVEINTEGER; the constructor hands the raw
 * string to IfcInteger.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcPositiveInteger : IfcInteger
  { 
    public override string TypeString()
    {
      return "IFCPOSITIVEINTEGER";
    }

    public IfcPositiveInteger(string s) : base(s)
    {
    }

  }
} 
