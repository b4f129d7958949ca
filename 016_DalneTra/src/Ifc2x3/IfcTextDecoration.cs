/*
 * Text value using IfcStringType storage, debug output and transfer; TypeString reports
 * IFCTEXTDECORATION for debug output.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Textdekoration
    /// </summary>
    public class IfcTextDecoration : IfcStringType
    {
        public override string TypeString()
        {
            return "IFCTEXTDECORATION";
        }

        public IfcTextDecoration(string s) : base(s)
        {
        }
    }
}
