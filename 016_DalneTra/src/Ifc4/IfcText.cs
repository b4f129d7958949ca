/*
 * IfcStringType reporting the type name IFCTEXT; the constructor forwards the raw string
 * unchanged.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcText : IfcStringType
  { 
    public override string TypeString()
    {
      return "IFCTEXT";
    }

    public IfcText(string s) : base(s)
    {
    }

  }
} 
