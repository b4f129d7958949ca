/*
 * Differs from IfcStringType only by reporting IFCTEXTFONTNAME; the constructor forwards the raw
 * string unchanged.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcTextFontName : IfcStringType
  { 
    public override string TypeString()
    {
      return "IFCTEXTFONTNAME";
    }

    public IfcTextFontName(string s) : base(s)
    {
    }

  }
} 
