/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCROTATIONALMASSMEASURE.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Rotationales Masse-Maß
    /// </summary>
    public class IfcRotationalMassMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCROTATIONALMASSMEASURE";
        }

        public IfcRotationalMassMeasure(string s) : base(s)
        {
        }
    }
}
