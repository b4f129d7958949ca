/*
 * Real value with IfcRealType parsing and AddTypeReal transfer; TypeString reports
 * IFCSECONDINMINUTE, as printed by DebugSelect.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Sekunde innerhalb der Minute
    /// </summary>
    public class IfcSecondInMinute : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCSECONDINMINUTE";
        }

        public IfcSecondInMinute(string s) : base(s)
        {
        }
    }
}
