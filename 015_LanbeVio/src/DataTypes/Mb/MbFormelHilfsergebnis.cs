/*
 * Holds a named intermediate decimal result of a formula, together with its collection. SubFormel
 * records these through AddHilfsergebnis and replaces the whole collection at the start of each
 * DoMb. Name serves as Index, and the collection's Copy override duplicates entries through the
 * copy constructor.
 */
using System;

namespace LanbeVio.DataTypes.Mb {
    [Serializable]
    public class MbFormelHilfsergebnis : IAvaCollectionItem {
        public string Name;
        public decimal Result;

        public string Index => Name;

        public MbFormelHilfsergebnis() { }
        /// <summary>
        /// Copy constructor
        /// </summary>
        public MbFormelHilfsergebnis(MbFormelHilfsergebnis mh) {
            Name = mh.Name;
            Result = mh.Result;
        }

        public MbFormelHilfsergebnis(string name, decimal value) {
            this.Name = name;
            this.Result = value;
        }

        /// <summary>
        /// Equal only when the other item is also an intermediate result with the same name and the
        /// same decimal value.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item) {
            var casted = item as MbFormelHilfsergebnis;
            if (casted == null) return false;
            return casted.Name == Name && Result == casted.Result;
        }
    }

    [Serializable]
    public class MbFormelHilfsergebnisCollection : AvaCollection<MbFormelHilfsergebnis> {
        public MbFormelHilfsergebnisCollection() : base(false) { }

        protected override AvaCollection<MbFormelHilfsergebnis> GetCollectionConstructor() {
            return new MbFormelHilfsergebnisCollection();
        }

        protected override MbFormelHilfsergebnis Copy(MbFormelHilfsergebnis item) {
            return new MbFormelHilfsergebnis(item);
        }
    }
}
