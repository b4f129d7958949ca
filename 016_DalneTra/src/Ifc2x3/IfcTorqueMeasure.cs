/*
 * Real measure with IfcRealType parsing and AddTypeReal transfer; TypeString reports
 * IFCTORQUEMEASURE, as printed by DebugSelect.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Drehmoment-Maß
    /// </summary>
    public class IfcTorqueMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCTORQUEMEASURE";
        }

        public IfcTorqueMeasure(string s) : base(s)
        {
        }
    }
}
