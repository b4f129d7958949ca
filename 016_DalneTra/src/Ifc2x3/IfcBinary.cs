/*
 * Subclass that passes its string constructor unchanged to IfcBinaryType.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcBinary : IfcBinaryType
    {
        public IfcBinary(string s) : base(s)
        {
        }
    }
}
