/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCSECTIONMODULUSMEASURE.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Querschnittsmodulus-Maß
    /// </summary>
    public class IfcSectionModulusMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCSECTIONMODULUSMEASURE";
        }

        public IfcSectionModulusMeasure(string s) : base(s)
        {
        }
    }
}
