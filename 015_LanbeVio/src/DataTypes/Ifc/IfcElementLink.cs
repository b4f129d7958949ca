/*
 * Links one IFC element, identified by its GUID within a project, to its properties, the source
 * IFC file name and the Leistungsbuch entries it has been inserted in. The collection copies each
 * link through the copy constructor. The display name is read once at construction from the
 * property stored under the key "Name", so later changes to Properties do not update it.
 */
using LanbeVio.DataTypes.Lb;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.DataTypes.Ifc
{

    public class IfcElementLink : IAvaCollectionItem, IAvaSortOrder, IfcContentInfo
    {
        #region Properties

        public Guid ElementId { get; set; }
        public string IfcEntity { get; set; }
        public IfcElementPropertyCollection Properties { get; set; }
        public Dictionary<string, IfcPropertyInfo> PropertyInfoCol
        {
            get
            {
                // Builds a new dictionary on each read, keyed by IfcIndex (property set plus IFC
                // name), and leaves out properties without an IFC name. ToDictionary throws if two
                // remaining properties share the same IfcIndex.
                return Properties.Cast<IfcPropertyInfo>().Where(x => !string.IsNullOrEmpty(x.IfcName)).ToDictionary(x => x.IfcIndex, x => x);
            }
        }

        public string Index { get { return ElementId.ToString(); } }
        public string AlternativeSortOrder { get { return Name; } }
        #endregion

        public Guid ProjectId;
        public string Name;
        public List<Leistungsbuch> InsertedInLbs;
        public string IfcFile;

        #region Constructors

        public IfcElementLink() : this(Guid.Empty, Guid.Empty, "", new IfcElementPropertyCollection(), "") { }
        public IfcElementLink(Guid projectId, Guid elementId, string ifcEntity, IfcElementPropertyCollection properties, string ifcFile)
        {
            ProjectId = projectId;
            ElementId = elementId;
            Name = properties.Contains("Name") ? properties["Name"].IfcValue : "";
            IfcEntity = ifcEntity;
            Properties = properties;
            InsertedInLbs = new List<Leistungsbuch>();
            IfcFile = ifcFile;
        }

        public IfcElementLink(IfcElementLink iel)
        {
            ProjectId = iel.ProjectId;
            ElementId = iel.ElementId;
            Name = iel.Name;
            IfcEntity = iel.IfcEntity;
            Properties = (IfcElementPropertyCollection)iel.Properties.ItemCopy();
            // ToList gives the copy its own list, so adding a Leistungsbuch to one link does not
            // change the other. The Leistungsbuch objects themselves are shared.
            InsertedInLbs = iel.InsertedInLbs.ToList();
            IfcFile = iel.IfcFile;
        }

        #endregion

        #region Methods

        public bool IsEqual(IAvaCollectionItem item)
        {
            var o = item as IfcElementLink;
            if (o == null) return false;
            // Properties, InsertedInLbs and IfcFile take no part in equality.
            return o.Name == Name && o.ElementId == ElementId && o.ProjectId == ProjectId && o.IfcEntity == IfcEntity;
        }

        public bool IsEmpty()
        {
            // All returns true for an empty collection, so a link with no properties at all counts
            // as empty.
            return ElementId == Guid.Empty || Properties.All(x => x.IsEmpty());
        }

        #endregion


    }
    public class IfcElementLinkCollection : AvaCollection<IfcElementLink>
    {
        protected override AvaCollection<IfcElementLink> GetCollectionConstructor()
        {
            return new IfcElementLinkCollection();
        }

        protected override IfcElementLink Copy(IfcElementLink item)
        {
            return new IfcElementLink(item);
        }

        public IfcElementLinkCollection() : base(true) { }
    }
}
