/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCSOUNDPRESSUREMEASURE.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Schalldruck-Maß
    /// </summary>
    public class IfcSoundPressureMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCSOUNDPRESSUREMEASURE";
        }

        public IfcSoundPressureMeasure(string s) : base(s)
        {
        }
    }
}
