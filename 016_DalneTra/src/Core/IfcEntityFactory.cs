/*
 * Base entity factory; CreateEntity returns null unless a derived class overrides it.
 */
namespace DalneTra.Core
{
    public class IfcEntityFactory
    {
        public virtual IfcEntity CreateEntity(string name, long fileId)
        {
            return null;
        }
    }
}
