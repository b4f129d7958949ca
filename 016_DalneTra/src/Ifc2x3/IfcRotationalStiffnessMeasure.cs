/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCROTATIONALSTIFFNESSMEASURE.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Rotationssteifigkeits-Maß
    /// </summary>
    public class IfcRotationalStiffnessMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCROTATIONALSTIFFNESSMEASURE";
        }

        public IfcRotationalStiffnessMeasure(string s) : base(s)
        {
        }
    }
}
