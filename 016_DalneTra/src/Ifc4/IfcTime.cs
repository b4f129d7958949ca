/*
 * IfcStringType reporting the type name IFCTIME; the constructor forwards the raw string
 * unchanged.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcTime : IfcStringType
  { 
    public override string TypeString()
    {
      return "IFCTIME";
    }

    public IfcTime(string s) : base(s)
    {
    }

  }
} 
