/*
 * Schema-level string type passing its string straight to Core.IfcStringType.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcStringType : Core.IfcStringType
    {
        public IfcStringType(string s) : base(s)
        {
        }
    }
}
