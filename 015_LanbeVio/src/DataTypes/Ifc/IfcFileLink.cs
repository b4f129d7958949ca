/*
 * Links a referenced file, filed by category, to the IFC elements found for it. It carries flags
 * for whether its content is known and whether the current Leistungsbuch library holds it. The
 * collection copies each link together with its element links.
 */
using LanbeVio.DataTypes.Elements;
using System.IO;

namespace LanbeVio.DataTypes.Ifc
{
    public class IfcFileLink : IAvaCollectionItem, IAvaSortOrder
    {
        public string Reference;
        public string AbsoluteReference;
        public IfcElementLinkCollection ElementLinks;
        public ElementCategory Category;

        public bool IsKnown;
        public bool IsInCurrentLbLibrary;

        /// <summary>
        /// The key is the category's enum text, a bar, then the absolute path.
        /// </summary>
        public string Index { get { return Category + "|" + AbsoluteReference; } }
        public string AlternativeSortOrder { get { return AbsoluteReference; } }

        /* Constructors */
        #region Constructors
        public IfcFileLink() : this("", "", ElementCategory.None, false) { }

        public IfcFileLink(string reference, string folder, ElementCategory category, bool isKnown)
        {
            Reference = reference;
            // An empty folder leaves the reference unchanged, and Path.Combine returns the
            // reference itself when it is rooted. For example, folder "C:\p" and "w.ifc" give
            // "C:\p\w.ifc".
            AbsoluteReference = Path.Combine(folder,
                Reference);
            Category = category;
            ElementLinks = new IfcElementLinkCollection();
            IsKnown = isKnown;
        }

        public IfcFileLink(IfcFileLink il)
        {
            Reference = il.Reference;
            AbsoluteReference = il.AbsoluteReference;
            Category = il.Category;
            ElementLinks = (IfcElementLinkCollection)il.ElementLinks.ItemCopy();
            IsKnown = il.IsKnown;
            IsInCurrentLbLibrary = il.IsInCurrentLbLibrary;
        }

        #endregion

        #region Methods

        #region Static

        /// <summary>
        /// Builds the same format as Index, so it matches only when given the absolute reference,
        /// not the relative one.
        /// </summary>
        public static string GetIndex(ElementCategory category, string reference)
        {
            return category + "|" + reference;
        }

        #endregion

        #region Dynamic

        public bool IsEqual(IAvaCollectionItem item)
        {
            var o = item as IfcFileLink;
            if (o == null) return false;
            // Reference and both flags are left out of equality, and element links are compared
            // through the collection's IsEqual.
            return AbsoluteReference == o.AbsoluteReference &&
                   Category == o.Category &&
                   ElementLinks.IsEqual(o.ElementLinks);
        }

        public bool IsEmpty()
        {
            return Category == ElementCategory.None || (string.IsNullOrEmpty(AbsoluteReference) && ElementLinks.Count == 0);
        }

        #endregion

        #endregion
    }

    public class IfcFileLinkCollection : AvaCollection<IfcFileLink>
    {
        protected override AvaCollection<IfcFileLink> GetCollectionConstructor()
        {
            return new IfcFileLinkCollection();
        }

        protected override IfcFileLink Copy(IfcFileLink item)
        {
            return new IfcFileLink(item);
        }

        public IfcFileLinkCollection() : base(true) { }
    }
}
