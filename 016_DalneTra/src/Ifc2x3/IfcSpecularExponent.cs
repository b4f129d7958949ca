/*
 * Real value with IfcRealType parsing and AddTypeReal transfer; TypeString reports
 * IFCSPECULAREXPONENT, as printed by DebugSelect.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Spekularer Exponent
    /// </summary>
    public class IfcSpecularExponent : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCSPECULAREXPONENT";
        }

        public IfcSpecularExponent(string s) : base(s)
        {
        }
    }
}
