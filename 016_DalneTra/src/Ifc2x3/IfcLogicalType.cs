/*
 * Schema-level logical type passing its string straight to Core.IfcLogicalType.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcLogicalType : Core.IfcLogicalType
    {
        public IfcLogicalType(string s) : base(s)
        {
        }
    }
}
