/*
 * Number type built on Core.IfcRealType, forwarding its string constructor unchanged.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcNumberType : Core.IfcRealType
    {
        public IfcNumberType(string s) : base(s)
        {
        }
    }
}
