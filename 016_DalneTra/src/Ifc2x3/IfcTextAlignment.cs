/*
 * Text value using IfcStringType storage, debug output and transfer; TypeString reports
 * IFCTEXTALIGNMENT for debug output.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Textausrichtung
    /// </summary>
    public class IfcTextAlignment : IfcStringType
    {
        public override string TypeString()
        {
            return "IFCTEXTALIGNMENT";
        }

        public IfcTextAlignment(string s) : base(s)
        {
        }
    }
}
