/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCTHERMALCONDUCTIVITYMEASURE.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Wärmeleitfähigkeitsmaß
    /// </summary>
    public class IfcThermalConductivityMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCTHERMALCONDUCTIVITYMEASURE";
        }

        public IfcThermalConductivityMeasure(string s) : base(s)
        {
        }
    }
}
