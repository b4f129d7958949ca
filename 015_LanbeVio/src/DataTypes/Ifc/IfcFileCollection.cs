/*
 * Collection of IFC files keyed by file name. Copy returns the same object, so copies share
 * IfcFile instances.
 */
namespace LanbeVio.DataTypes.Ifc
{
    public class IfcFileCollection : AvaCollection<IfcFile>
    {
        protected override AvaCollection<IfcFile> GetCollectionConstructor()
        {
            return new IfcFileCollection();
        }

        protected override IfcFile Copy(IfcFile item)
        {
            return item;
        }

        public IfcFileCollection() : base(true) { }
    }
}
