/*
 * Schema-level list base adding nothing to Core.ListOfIfcBase beyond a constructor.
 */
namespace DalneTra.Ifc2x3
{
    public class ListOfIfcBase : Core.ListOfIfcBase
    {
        public ListOfIfcBase()
        {
        }
    }
}
