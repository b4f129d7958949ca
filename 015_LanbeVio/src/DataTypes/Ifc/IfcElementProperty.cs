/*
 * Describes one IFC property by its property set, IFC name, data type and value, plus a separate
 * Name used as its collection key and two display name fields. A numeric id only drives the
 * alternative sort order.
 */
using LanbeVio.Logics.Ifc.Ids;
using System;

namespace LanbeVio.DataTypes.Ifc
{
    public class IfcElementProperty : IAvaCollectionItem, IAvaSortOrder, IfcPropertyInfo
    {
        public string DisplayName;
        public string DisplayNameOriginal;

        private readonly int _id;

        /// <summary>
        /// Joins set and name with a bar; for example, set "Pset_A" and name "Width" give
        /// "Pset_A|Width". IfcElementLink uses this as its dictionary key.
        /// </summary>
        public string IfcIndex { get { return IfcPropertySet + "|" + IfcName; } }
        public string IfcName { get; set; }
        public string IfcPropertySet { get; set; }
        public string IfcDataType { get; set; }
        public string IfcValue { get; set; }
        public string Name { get; set; }

        public string Index { get { return Name; } }
        /// <summary>
        /// Pads the id to three digits, so 7 becomes "007" and text order matches number order for
        /// ids 0 to 999.
        /// </summary>
        public string AlternativeSortOrder { get { return _id.ToString("000"); } }
        
        public IfcElementProperty() { }

        public IfcElementProperty(IfcElementProperty iep)
        {
            IfcName = iep.IfcName;
            IfcPropertySet = iep.IfcPropertySet;
            IfcDataType = iep.IfcDataType;
            IfcValue = iep.IfcValue;
            Name = iep.Name;
            DisplayName = iep.DisplayName;
            DisplayNameOriginal = iep.DisplayNameOriginal;
            _id = iep._id;
        }

        public IfcElementProperty(int id, string name, string ifcName, string ifcPropertySet, string displayName, string displayNameOriginal, string ifcValue, string ifcDataType)
        {
            IfcName = ifcName;
            IfcPropertySet = ifcPropertySet;
            IfcDataType = ifcDataType;
            IfcValue = ifcValue;
            Name = name;
            DisplayName = displayName;
            DisplayNameOriginal = displayNameOriginal;
            _id = id;
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            var iep = item as IfcElementProperty;
            if (iep == null) return false;
            // Property set, data type, display names and id are ignored, so equal names and values
            // in different property sets count as equal.
            return Name == iep.Name && IfcName == iep.IfcName && IfcValue == iep.IfcValue;
        }

        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(Name);
        }
    }
}
