/*
 * Real measure with IfcRealType parsing and AddTypeReal transfer; TypeString reports
 * IFCSOUNDPOWERMEASURE, as printed by DebugSelect.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Schallleistung-Maß
    /// </summary>
    public class IfcSoundPowerMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCSOUNDPOWERMEASURE";
        }

        public IfcSoundPowerMeasure(string s) : base(s)
        {
        }
    }
}
