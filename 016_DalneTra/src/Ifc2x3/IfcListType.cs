/*
 * Parameterless Core.IfcType subclass that adds no members of its own.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcListType : Core.IfcType
    {
        public IfcListType()
        {
        }
    }
}
