/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCTHERMALEXPANSIONCOEFFICIENTMEASURE, as printed by DebugSelect.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Thermischer Ausdehnungskoeffizient Maß
    /// </summary>
    public class IfcThermalExpansionCoefficientMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCTHERMALEXPANSIONCOEFFICIENTMEASURE";
        }

        public IfcThermalExpansionCoefficientMeasure(string s) : base(s)
        {
        }
    }
}
