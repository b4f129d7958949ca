/*
 * Text value using IfcStringType storage, debug output and transfer; TypeString reports
 * IFCTEXTFONTNAME for debug output.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Schriftname
    /// </summary>
    public class IfcTextFontName : IfcStringType
    {
        public override string TypeString()
        {
            return "IFCTEXTFONTNAME";
        }

        public IfcTextFontName(string s) : base(s)
        {
        }
    }
}
