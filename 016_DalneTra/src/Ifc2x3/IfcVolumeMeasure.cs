/*
 * Real measure with IfcRealType parsing and AddTypeReal transfer; TypeString reports
 * IFCVOLUMEMEASURE, as printed by DebugSelect.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Volumenmaß
    /// </summary>
    public class IfcVolumeMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCVOLUMEMEASURE";
        }

        public IfcVolumeMeasure(string s) : base(s)
        {
        }
    }
}
