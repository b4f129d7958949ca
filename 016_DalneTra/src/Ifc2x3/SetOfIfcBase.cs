/*
 * Schema-level set base adding nothing to Core.SetOfIfcBase beyond a constructor.
 */
namespace DalneTra.Ifc2x3
{
    public class SetOfIfcBase : Core.SetOfIfcBase
    {
        public SetOfIfcBase()
        {
        }
    }
}
