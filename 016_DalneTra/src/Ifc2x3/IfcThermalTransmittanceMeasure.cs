/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCTHERMALTRANSMITTANCEMEASURE.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Wärmedurchgang Maß
    /// </summary>
    public class IfcThermalTransmittanceMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCTHERMALTRANSMITTANCEMEASURE";
        }

        public IfcThermalTransmittanceMeasure(string s) : base(s)
        {
        }
    }
}
