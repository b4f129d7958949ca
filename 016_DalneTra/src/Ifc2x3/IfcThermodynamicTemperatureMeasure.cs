/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCTHERMODYNAMICTEMPERATUREMEASURE for debug output.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Thermodynamische Temperatur Maß
    /// </summary>
    public class IfcThermodynamicTemperatureMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCTHERMODYNAMICTEMPERATUREMEASURE";
        }

        public IfcThermodynamicTemperatureMeasure(string s) : base(s)
        {
        }
    }
}
