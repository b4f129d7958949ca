/*
 * Schema-level boolean type passing its string straight to Core.IfcBooleanType.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcBooleanType : Core.IfcBooleanType
    {
        public IfcBooleanType(string s) : base(s)
        {
        }
    }
}
