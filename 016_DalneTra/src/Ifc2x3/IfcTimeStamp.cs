/*
 * Integer value with IfcIntType parsing and AddTypeInt transfer; TypeString reports IFCTIMESTAMP,
 * as printed by DebugSelect.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Zeitstempel
    /// </summary>
    public class IfcTimeStamp : IfcIntType
    {
        public override string TypeString()
        {
            return "IFCTIMESTAMP";
        }

        public IfcTimeStamp(string s) : base(s)
        {
        }
    }
}
