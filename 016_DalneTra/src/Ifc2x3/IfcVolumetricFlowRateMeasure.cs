/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCVOLUMETRICFLOWRATEMEASURE.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Volumenstrommaß
    /// </summary>
    public class IfcVolumetricFlowRateMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCVOLUMETRICFLOWRATEMEASURE";
        }

        public IfcVolumetricFlowRateMeasure(string s) : base(s)
        {
        }
    }
}
