/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCTHERMALRESISTANCEMEASURE.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Thermisches Widerstandmaß
    /// </summary>
    public class IfcThermalResistanceMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCTHERMALRESISTANCEMEASURE";
        }

        public IfcThermalResistanceMeasure(string s) : base(s)
        {
        }
    }
}
