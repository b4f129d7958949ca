/*
 * Differs from IfcRealType only by reporting IFCVOLUMETRICFLOWRATEMEASURE; the constructor
 * forwards the raw string unchanged to the base.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using DalneTra.Utils;

namespace DalneTra.Ifc4
{
  public class IfcVolumetricFlowRateMeasure : IfcRealType
  { 
    public override string TypeString()
    {
      return "IFCVOLUMETRICFLOWRATEMEASURE";
    }

    public IfcVolumetricFlowRateMeasure(string s) : base(s)
    {
    }

  }
} 
