/*
 * Differs from IfcRealType only by reporting IFCSECTIONMODULUSMEASURE; the constructor forwards
 * the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcSectionModulusMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCSECTIONMODULUSMEASURE";
    }

    public IfcSectionModulusMeasure(string s) : base(s)
    {
    }

  }
} 
