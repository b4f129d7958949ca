/*
 * Schema-level binary type passing its string straight to Core.IfcBinaryType.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcBinaryType : Core.IfcBinaryType
    {
        public IfcBinaryType(string s) : base(s)
        {
        }
    }
}
