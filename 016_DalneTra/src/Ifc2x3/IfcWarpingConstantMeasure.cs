/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCWARPINGCONSTANTMEASURE.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Wölbwiderstand-Maß
    /// </summary>
    public class IfcWarpingConstantMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCWARPINGCONSTANTMEASURE";
        }

        public IfcWarpingConstantMeasure(string s) : base(s)
        {
        }
    }
}
