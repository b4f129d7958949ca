/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCTEMPERATUREGRADIENTMEASURE.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Temperaturgradient Maß
    /// </summary>
    public class IfcTemperatureGradientMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCTEMPERATUREGRADIENTMEASURE";
        }

        public IfcTemperatureGradientMeasure(string s) : base(s)
        {
        }
    }
}
