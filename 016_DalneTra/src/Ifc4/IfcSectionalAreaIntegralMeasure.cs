/*
 * Differs from IfcRealType only by reporting IFCSECTIONALAREAINTEGRALMEASURE as its name; the
 * constructor forwards the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcSectionalAreaIntegralMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCSECTIONALAREAINTEGRALMEASURE";
    }

    public IfcSectionalAreaIntegralMeasure(string s) : base(s)
    {
    }

  }
} 
