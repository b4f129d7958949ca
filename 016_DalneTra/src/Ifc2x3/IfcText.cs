/*
 * Text value using IfcStringType storage, debug output and transfer; TypeString reports IFCTEXT.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Zeichenkette
    /// </summary>
    public class IfcText : IfcStringType
    {
        public override string TypeString()
        {
            return "IFCTEXT";
        }

        public IfcText(string s) : base(s)
        {
        }
    }
}
