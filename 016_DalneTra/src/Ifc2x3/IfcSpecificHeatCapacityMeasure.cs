/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCSPECIFICHEATCAPACITYMEASURE.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Spezifisches Wärmekapazitätsmaß
    /// </summary>
    public class IfcSpecificHeatCapacityMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCSPECIFICHEATCAPACITYMEASURE";
        }

        public IfcSpecificHeatCapacityMeasure(string s) : base(s)
        {
        }
    }
}
