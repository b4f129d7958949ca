/*
 * Real measure with IfcRealType parsing and AddTypeReal transfer; TypeString reports
 * IFCSOLIDANGLEMEASURE, as printed by DebugSelect.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Raumwinkel-Maß
    /// </summary>
    public class IfcSolidAngleMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCSOLIDANGLEMEASURE";
        }

        public IfcSolidAngleMeasure(string s) : base(s)
        {
        }
    }
}
