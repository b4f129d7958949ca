/*
 * Real value that inherits IfcRealType parsing, debug output and AddTypeReal transfer; TypeString
 * reports IFCSPECULARROUGHNESS.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Rauheit reflektierender Flächen
    /// </summary>
    public class IfcSpecularRoughness : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCSPECULARROUGHNESS";
        }

        public IfcSpecularRoughness(string s) : base(s)
        {
        }
    }
}
