/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCWARPINGMOMENTMEASURE.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Wölbmoment-Maß
    /// </summary>
    public class IfcWarpingMomentMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCWARPINGMOMENTMEASURE";
        }

        public IfcWarpingMomentMeasure(string s) : base(s)
        {
        }
    }
}
