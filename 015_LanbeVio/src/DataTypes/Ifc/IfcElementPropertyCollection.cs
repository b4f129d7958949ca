/*
 * Collection of IFC properties whose Copy returns the same object, so copies made through it share
 * IfcElementProperty instances with the source.
 */
namespace LanbeVio.DataTypes.Ifc
{
    public sealed class IfcElementPropertyCollection : AvaCollection<IfcElementProperty>
    {
        public IfcElementPropertyCollection() : base(true) { }
        public IfcElementPropertyCollection(AvaElementPropertyCollection col) : base(true)
        {
            foreach (var avaElementProperty in col)
            {
                // Each source entry is converted field by field, and every converted property gets
                // id 0, so all of them share the sort value "000".
                Add(new IfcElementProperty(0, avaElementProperty.Name, avaElementProperty.IfcName, avaElementProperty.IfcPropertySet, avaElementProperty.DisplayName, avaElementProperty.DisplayNameOriginal, avaElementProperty.IfcValue, avaElementProperty.IfcDataType));
            }
        }
        protected override AvaCollection<IfcElementProperty> GetCollectionConstructor()
        {
            return new IfcElementPropertyCollection();
        }

        protected override IfcElementProperty Copy(IfcElementProperty item)
        {
            return item;
        }
    }
}
