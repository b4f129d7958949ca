/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCSECTIONALAREAINTEGRALMEASURE.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Querschnittsfläche Integralmaß
    /// </summary>
    public class IfcSectionalAreaIntegralMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCSECTIONALAREAINTEGRALMEASURE";
        }

        public IfcSectionalAreaIntegralMeasure(string s) : base(s)
        {
        }
    }
}
