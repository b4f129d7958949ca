/*
 * Real measure that inherits IfcRealType parsing, debug output and AddTypeReal transfer;
 * TypeString reports IFCTHERMALADMITTANCEMEASURE.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Thermisches Admittanzmaß
    /// </summary>
    public class IfcThermalAdmittanceMeasure : IfcRealType
    {
        public override string TypeString()
        {
            return "IFCTHERMALADMITTANCEMEASURE";
        }

        public IfcThermalAdmittanceMeasure(string s) : base(s)
        {
        }
    }
}
