/*
 * Defines a pictogram made of an Id, a name and SVG markup, and a collection of them keyed by the
 * Id. Copies keep the Id, so a copy compares equal to its source, while a newly created pictogram
 * gets a new Guid. Collection equality compares the elements by position.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace LanbeVio.DataTypes.Pos.Text.KennwertParameter
{
    /// <summary>
    /// Enthält die Bezeichnung und die SVG Daten des Piktogramms.
    /// </summary>
    [Serializable]
    public class Piktogramm : IAvaCollectionItem
    {
        public Guid Id;
        public string Bezeichnung;
        public string SvgDaten;

        public Piktogramm()
        {
            // Each new pictogram gets a unique Id, and that Id is its collection key through
            // Index.
            Id = Guid.NewGuid();
            Bezeichnung = "";
            SvgDaten = "";
        }

        /// <summary>
        /// Keeps the source Id, so the copy has the same key and compares equal until one of them
        /// changes.
        /// </summary>
        public Piktogramm(Piktogramm p)
        {
            Id = p.Id;
            Bezeichnung = p.Bezeichnung;
            SvgDaten = p.SvgDaten;
        }

        public static Piktogramm Copy(Piktogramm p)
        {
            if (p == null)
                return null;
            return new Piktogramm(p);
        }

        public static bool IsEqual(Piktogramm p1,Piktogramm p2)
        {
            if (p1 == null && p2 == null)
                return true;
            if (p1 == null || p2 == null)
                return false;
            // Id, name and SVG text must all match exactly. The strings are compared by ordinal
            // string equality.
            if (p1.Id == p2.Id &&
                p1.Bezeichnung == p2.Bezeichnung &&
                p1.SvgDaten==p2.SvgDaten)
                return true;
            return false;
        }

        public string Index
        {
            get
            {
                return Id.ToString();
            }
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            return IsEqual(this, item as Piktogramm);
        }

        public override string ToString()
        {
            return Bezeichnung;
        }
    }

    [Serializable]
    public class PiktogrammCol : AvaCollection<Piktogramm>
    {
        public PiktogrammCol() : base(true) { }

        protected override AvaCollection<Piktogramm> GetCollectionConstructor()
        {
            return new PiktogrammCol();
        }

        protected override Piktogramm Copy(Piktogramm item)
        {
            return new Piktogramm(item);
        }

        /// <summary>
        /// The counts must match, and the pictograms are compared by position, so a reordered
        /// collection is unequal. Two nulls count as equal.
        /// </summary>
        public static bool IsEqual(PiktogrammCol pc1, PiktogrammCol pc2)
        {
            if (pc1==null && pc2==null)
                return true;
            if (pc1 == null || pc2 == null)
                return false;
            if (pc1.Count != pc2.Count)
                return false;
            for (int i = 0; i < pc1.Count; i++)
            {
                if (!Piktogramm.IsEqual(pc1[i], pc2[i]))
                    return false;
            }
            return true;
        }
    }
}
