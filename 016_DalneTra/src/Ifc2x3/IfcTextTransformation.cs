/*
 * Text value using IfcStringType storage, debug output and transfer; TypeString reports
 * IFCTEXTTRANSFORMATION, as printed by DebugSelect.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Texttransformation
    /// </summary>
    public class IfcTextTransformation : IfcStringType
    {
        public override string TypeString()
        {
            return "IFCTEXTTRANSFORMATION";
        }

        public IfcTextTransformation(string s) : base(s)
        {
        }
    }
}
