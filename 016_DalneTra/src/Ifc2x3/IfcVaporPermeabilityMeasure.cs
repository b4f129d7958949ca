/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCVAPORPERMEABILITYMEASURE.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Dampfdiffusionmaß
    /// </summary>
    public class IfcVaporPermeabilityMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCVAPORPERMEABILITYMEASURE";
        }

        public IfcVaporPermeabilityMeasure(string s) : base(s)
        {
        }
    }
}
