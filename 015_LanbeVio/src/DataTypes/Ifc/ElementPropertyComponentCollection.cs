/*
 * Holds a single named value tied to an IFC GUID, and a collection of such entries. The collection
 * copies each entry into a new object through the copy constructor, so a copied collection does
 * not share entries with its source.
 */
using System;

namespace LanbeVio.DataTypes.Ifc
{
    public class ElementPropertyComponent : IAvaCollectionItem
    {
        #region Local Properties

        public int Id;
        public string Name;
        public string Value;
        public Guid IfcGuid;

        #endregion

        #region Interface Implementations

        #region IAvaCollectionItem

        /// <summary>
        /// The key is the decimal text of Id; for example, 12 gives "12".
        /// </summary>
        public string Index { get { return Id.ToString(); } }

        #endregion

        #endregion

        #region Constructor

        public ElementPropertyComponent() { }

        public ElementPropertyComponent(ElementPropertyComponent epc)
        {
            Id = epc.Id;
            Name = epc.Name;
            Value = epc.Value;
            IfcGuid = epc.IfcGuid;
        }

        #endregion

        #region Methods

        #region IAvaCollectionItem

        /// <summary>
        /// Compares value, name and GUID but not Id. Two entries that differ only in Id therefore
        /// count as equal, even though their Index keys differ.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            var o = item as ElementPropertyComponent;
            if (o == null) return false;
            return o.Value == Value && Name == o.Name && IfcGuid == o.IfcGuid;
        }

        #endregion

        #endregion
    }

    public class ElementPropertyComponentCollection : AvaCollection<ElementPropertyComponent>
    {
        protected override AvaCollection<ElementPropertyComponent> GetCollectionConstructor()
        {
            return new ElementPropertyComponentCollection();
        }

        protected override ElementPropertyComponent Copy(ElementPropertyComponent item)
        {
            return new ElementPropertyComponent(item);
        }

        public ElementPropertyComponentCollection() : base(true) { }
    }
}
