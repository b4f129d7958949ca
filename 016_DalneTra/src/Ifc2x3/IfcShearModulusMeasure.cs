/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCSHEARMODULUSMEASURE.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Schubmodulusmaß
    /// </summary>
    public class IfcShearModulusMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCSHEARMODULUSMEASURE";
        }

        public IfcShearModulusMeasure(string s) : base(s)
        {
        }
    }
}
