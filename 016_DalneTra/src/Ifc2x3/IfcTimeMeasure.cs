/*
 * Real measure with IfcRealType parsing and AddTypeReal transfer; TypeString reports
 * IFCTIMEMEASURE for debug output.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Zeitmaß
    /// </summary>
    public class IfcTimeMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCTIMEMEASURE";
        }

        public IfcTimeMeasure(string s) : base(s)
        {
        }
    }
}
