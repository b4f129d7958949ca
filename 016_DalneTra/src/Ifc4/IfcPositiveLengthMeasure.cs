/*
 * Inherits all of IfcLengthMeasure and overrides only the type name, IFCPOSITIVELENGTHMEASURE; the
 * string goes straight to the base constructor.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcPositiveLengthMeasure : IfcLengthMeasure
  { 
    public override string TypeString()
    {
      return "IFCPOSITIVELENGTHMEASURE";
    }

    public IfcPositiveLengthMeasure(string s) : base(s)
    {
    }

  }
} 
