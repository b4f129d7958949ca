/*
 * Holds references from a safety item to position texts, each with a cached Stichwort, where a
 * null Position marks an empty reference. The collection builds references from position strings
 * by resolving each against the current Leistungsbuch through the DataControl's Ptm, and turns
 * them back into display strings.
 */
using LanbeVio;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;

namespace Baukoordination.DataTypes
{
    public class SiGePosReference : IAvaCollectionItem
    {
        public enum RefType
        {
            Kopplung,
        }

        /// <summary>
        /// May be null (default constructor); ToString, Index and IsEmpty check for that.
        /// </summary>
        public TextIndexClass Position;
        public string Stichwort;
        public RefType Type;

        public SiGePosReference()
        {
            Position = null!;
            Stichwort = "";
            Type = RefType.Kopplung;
        }

        public SiGePosReference(SiGePosReference spr)
        {
            Position = spr.Position;
            Stichwort = spr.Stichwort;
            Type = spr.Type;
        }

        public SiGePosReference(LeistungsPosition x)
        {
            Position = x;
            Stichwort = x.Stichwort;
            Type = RefType.Kopplung;
        }

        public SiGePosReference(Positionstext x)
        {
            Position = x;
            // The Stichwort is taken from GetKurztext(0) of the position text.
            Stichwort = x.GetKurztext(0);
            Type = RefType.Kopplung;
        }

        /// <summary>
        /// Yields "number: Stichwort" only when both parts are non-empty; otherwise "" rather than
        /// just the number.
        /// </summary>
        public string ToStringStw()
        {
            if (!string.IsNullOrEmpty(ToString()) && !string.IsNullOrEmpty(Stichwort))
                return ToString() + ": " + Stichwort;
            return "";
        }

        public override string ToString()
        {
            return Position == null!
                ? ""
                : Position.PrintPosNumber(false, "Z", false);
        }

        /// <summary>
        /// TextIndex serves as the collection key; an empty reference yields "".
        /// </summary>
        public string Index => Position == null! ? "" : Position.TextIndex;

        public bool IsEqual(IAvaCollectionItem? item)
        {
            return item is SiGePosReference x && Position.IsEqual(x.Position) &&
                   Stichwort == x.Stichwort &&
                   Type == x.Type;
        }

        public bool IsEmpty()
        {
            return Position == null!;
        }
    }

    public class SiGePosReferenceCollection : AvaCollection<SiGePosReference>
    {
        public SiGePosReferenceCollection() : base(true)
        {
        }

        protected override AvaCollection<SiGePosReference> GetCollectionConstructor()
        {
            return new SiGePosReferenceCollection();
        }

        /// <summary>
        /// The copy shares the Position object with the original; only the reference fields are
        /// duplicated.
        /// </summary>
        protected override SiGePosReference Copy(SiGePosReference item)
        {
            return new SiGePosReference(item);
        }

        /// <summary>
        /// Without a Leistungsbuch the result is empty. Each string loses its first three
        /// characters, which are replaced by the book's number: for "ABC01" and Nummer "N" the
        /// index text is "N01". Strings shorter than three characters make Substring throw, and
        /// positions that are not found are left out.
        /// </summary>
        public static SiGePosReferenceCollection FromStringList(DataControl dc, Leistungsbuch? currentLb, List<string> lvposStrings, AvaError ae)
        {
            var retSpxRefCol = new SiGePosReferenceCollection();
            if (currentLb == null)
                return retSpxRefCol;
            foreach (string lvposString in lvposStrings)
            {
                var siGePosIndex = new TextIndexClass(currentLb.Nummer + lvposString.Substring(3), true, currentLb, ae);
                if (dc.Ptm.GetPositionstext((ILvManagement?) null, siGePosIndex, ae) is { } x)
                {
                    var siGePosRef = new SiGePosReference
                    {
                        Position = x,
                        Stichwort = x.GetKurztext(0),
                        Type = SiGePosReference.RefType.Kopplung
                    };
                    if (!siGePosRef.IsEmpty())
                        retSpxRefCol.Add(siGePosRef);
                }
            }
            return retSpxRefCol;
        }

        public List<string> ToStringList(bool withStichwort)
        {
            // With Stichwort, entries lacking a number or Stichwort become "" rather than being
            // dropped.
            return withStichwort ? this.Select(x => x.ToStringStw()).ToList() : this.Select(x => x.ToString()).ToList();
        }
    }
}
