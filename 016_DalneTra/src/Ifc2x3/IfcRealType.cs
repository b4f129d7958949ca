/*
 * Schema-level real type passing its string straight to Core.IfcRealType.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcRealType : Core.IfcRealType
    {
        public IfcRealType(string s) : base(s)
        {
        }
    }
}
