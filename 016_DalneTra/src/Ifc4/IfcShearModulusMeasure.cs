/*
 * Differs from IfcRealType only by reporting IFCSHEARMODULUSMEASURE; the constructor forwards the
 * raw string unchanged.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcShearModulusMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCSHEARMODULUSMEASURE";
    }

    public IfcShearModulusMeasure(string s) : base(s)
    {
    }

  }
} 
