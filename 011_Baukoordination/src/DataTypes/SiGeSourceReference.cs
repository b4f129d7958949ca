/*
 * Describes named source references (regulation, attachment, hazard, company) keyed by their name.
 * The company variant adds an optional contact record and a null-aware equality check. The
 * collection creates references from string lists, either one per string or one joined entry, and
 * compares two collections by name only.
 */
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact;

namespace Baukoordination.DataTypes
{
    public class SiGeSourceReference : IAvaCollectionItem
    {
        public enum SourceType
        {
            None,
            Regulation,
            Attachment,
            Gefahr,
            Firma
        }

        public string Name;
        public SourceType Type;

        public SiGeSourceReference()
        {
            Name = "";
            Type = SourceType.None;
        }

        public SiGeSourceReference(SiGeSourceReference ssr)
        {
            Name = ssr.Name;
            Type = ssr.Type;
        }

        /// <summary>
        /// The name is the collection key, so two references with the same name but different types
        /// share one key.
        /// </summary>
        public string Index => Name;

        public bool IsEqual(IAvaCollectionItem? item)
        {
            return item is SiGeSourceReference x &&
                   Name == x.Name &&
                   Type == x.Type;
        }

        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(Name);
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Compares names only; Type is ignored.
        /// </summary>
        public bool IsContentEqual(SiGeSourceReference item)
        {
            return Name == item.Name;
        }
    }

    public class SiGeSourceReferenceCompany : SiGeSourceReference
    {
        public ContactInfoDb? Cpy;

        public SiGeSourceReferenceCompany()
        {
            Name = "";
            Type = SourceType.Firma;
            Cpy = null;
        }

        /// <summary>
        /// Two nulls are equal, one null is not. Names must match, then the contacts are compared
        /// in the same null-aware way; Type is not compared.
        /// </summary>
        public static bool IsEqual(SiGeSourceReferenceCompany? src1, SiGeSourceReferenceCompany? src2)
        {
            if (src1 == null && src2 == null)
                return true;
            if (src1 == null || src2 == null)
                return false;
            if (src1.Index != src2.Index)
                return false;
            if (src1.Cpy == null && src2.Cpy == null)
                return true;
            if (src1.Cpy == null || src2.Cpy == null)
                return false;
            return src1.Cpy.IsEqual(src2.Cpy);
        }
    }

    public class SiGeSourceReferenceCollection : AvaCollection<SiGeSourceReference>
    {
        public SiGeSourceReferenceCollection() : base(true)
        {
        }

        protected override AvaCollection<SiGeSourceReference> GetCollectionConstructor()
        {
            return new SiGeSourceReferenceCollection();
        }

        protected override SiGeSourceReference Copy(SiGeSourceReference item)
        {
            return new SiGeSourceReference(item);
        }

        /// <summary>
        /// One reference per string, all with the given type.
        /// </summary>
        public static SiGeSourceReferenceCollection FromStringList(List<string> strings, SiGeSourceReference.SourceType type)
        {
            var retCol = new SiGeSourceReferenceCollection();
            foreach (string s in strings)
            {
                retCol.Add(new SiGeSourceReference
                {
                    Name = s,
                    Type = type
                });
            }
            return retCol;
        }

        /// <summary>
        /// Joins all strings with single spaces into one reference, e.g. ["a", "b"] gives "a b"; an
        /// empty list gives one entry with an empty name.
        /// </summary>
        public static SiGeSourceReferenceCollection FromStringListOneEntry(List<string> strings,
            SiGeSourceReference.SourceType type)
        {
            return
            [
                new SiGeSourceReference
                {
                    Name = string.Join(" ", strings),
                    Type = type
                }
            ];
        }

        public List<string> ToStringList()
        {
            return this.Select(x => x.ToString()).ToList();
        }

        /// <summary>
        /// Equal counts plus every name of this collection present in the other make the two equal;
        /// order and Type are ignored.
        /// </summary>
        public bool IsContentEqual(SiGeSourceReferenceCollection col)
        {
            if (Count != col.Count)
                return false;

            foreach (SiGeSourceReference item in Dictionary.Values)
            {
                if (!col.Contains(item.Index) || !col[item.Index].IsContentEqual(item))
                    return false;
            }

            return true;
        }
    }
}
