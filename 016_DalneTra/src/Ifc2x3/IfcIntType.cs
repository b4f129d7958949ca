/*
 * Schema-level integer type passing its string straight to Core.IfcIntType.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcIntType : Core.IfcIntType
    {
        public IfcIntType(string s) : base(s)
        {
        }
    }
}
