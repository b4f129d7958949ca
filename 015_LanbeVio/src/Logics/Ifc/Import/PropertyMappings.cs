/*
 * PropertyMapping holds one rule: a source property name, a target name, an update flag for empty
 * values and a decimal Factor that starts at 1. PropertyMappings is a collection of these rules
 * tied to one Entity and PSet, and it gives its base class the ways to build an empty sibling
 * collection and to copy items.
 */
using System;
using LanbeVio.DataTypes;

namespace LanbeVio.Logics.Ifc.Import
{
    public class PropertyMapping : IAvaCollectionItem, IAvaSortOrderManagement
    {
        public int Id { get; set; }

        public string PropertyName;
        public string PropertyTargetName;
        public bool AllowUpdateEmptyValue;
        public decimal Factor;

        public int LineExtender { get; set; } = 0;

        public PropertyMapping()
        {
            Factor = 1;
        }

        /// <summary>
        /// The target name joins set and property with a pipe; for example, pSet "P" and property
        /// "A" give "P|A".
        /// </summary>
        public PropertyMapping(string pSet, string property)
        {
            this.PropertyName = property;
            this.PropertyTargetName = pSet + "|" + property;
            this.AllowUpdateEmptyValue = false;
            this.Factor = 1;
        }

        /// <summary>
        /// Copies Id, both names, the flag and Factor into a new instance; Copy below relies on it.
        /// </summary>
        public PropertyMapping(PropertyMapping pm)
        {
            Id = pm.Id;
            PropertyName = pm.PropertyName;
            PropertyTargetName = pm.PropertyTargetName;
            AllowUpdateEmptyValue = pm.AllowUpdateEmptyValue;
            Factor = pm.Factor;
        }

        public string Index => PropertyName;

        /// <summary>
        /// Compares names, flag and Factor but not Id, so the same rule stored under another Id
        /// still counts as equal.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not PropertyMapping m)
                return false;

            return PropertyName == m.PropertyName && PropertyTargetName == m.PropertyTargetName &&
                   AllowUpdateEmptyValue == m.AllowUpdateEmptyValue && Factor == m.Factor;
        }
    }

    public class PropertyMappings : AvaCollection<PropertyMapping>
    {
        public string Entity;
        public string PSet;

        public PropertyMappings(string entity, string pSet) : base(true)
        {
            Entity = entity;
            PSet = pSet;
        }

        private PropertyMappings() : base(true)
        {
        }

        /// <summary>
        /// The new collection has the same Entity and PSet but starts without items.
        /// </summary>
        protected override AvaCollection<PropertyMapping> GetCollectionConstructor()
        {
            return new PropertyMappings(Entity, PSet);
        }

        protected override PropertyMapping Copy(PropertyMapping item)
        {
            return new PropertyMapping(item);
        }
    }
}
