/*
 * Integer value with IfcIntType parsing and AddTypeInt transfer; TypeString reports IFCYEARNUMBER,
 * as printed by DebugSelect.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Jahr Nummer
    /// </summary>
    public class IfcYearNumber : IfcIntType
    {
        public override string TypeString()
        {
            return "IFCYEARNUMBER";
        }

        public IfcYearNumber(string s) : base(s)
        {
        }
    }
}
