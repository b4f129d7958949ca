/*
 * Pairs a name with a ValueMb and a group number. SubFormel uses these entries for its mandatory
 * and redundant parameters: entries with the same GroupId form a set of alternatives, of which
 * exactly one should be set.
 */
using System;

namespace LanbeVio.DataTypes.Mb {
    [Serializable]
    public class NamedMbParameter : IAvaCollectionItem, IAvaSortOrder {
        public string Name;
        public ValueMb Value;
        /// <summary>
        /// Entries that share this value are alternatives in SubFormel's validation; the default 0
        /// puts them all into one group.
        /// </summary>
        public int GroupId;

        public NamedMbParameter() { }

        public NamedMbParameter(string name, ValueMb value, int id = 0) {
            Name = name;
            Value = value;
            GroupId = id;
        }

        public NamedMbParameter(NamedMbParameter np) {
            Name = np.Name;
            Value = np.Value;
            GroupId = np.GroupId;
        }

        public string Index => Name;

        public string AlternativeSortOrder => GroupId.ToString();

        public bool IsEqual(IAvaCollectionItem item) {
            var casted = item as NamedMbParameter;
            if (casted == null) return false;
            // Value.IsEqual is called on this instance's Value, so a null Value throws a
            // NullReferenceException even if the names differ.
            return Name == casted.Name && Value.IsEqual(casted.Value) && GroupId == casted.GroupId;
        }
    }

    [Serializable]
    public class NamedMbParameterCollection : AvaCollection<NamedMbParameter> {
        public NamedMbParameterCollection() : base(false) { }

        protected override AvaCollection<NamedMbParameter> GetCollectionConstructor() {
            return new NamedMbParameterCollection();
        }

        protected override NamedMbParameter Copy(NamedMbParameter item) {
            return new NamedMbParameter(item);
        }
    }
}
