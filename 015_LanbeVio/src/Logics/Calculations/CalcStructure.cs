/*
 * Keeps result price rows keyed by level and position, and collects them so that rows with the
 * same key are summed. A CalcStructure pairs a Level with an ErgebnisPreis, and the Parent
 * position of that price forms its Index. CalcStructureAbre adds the price period and service part
 * to that key. CalcStructureCollection looks rows up by Index, copies them through the virtual
 * Copy so subclass fields survive, and offers filters that stop after the first run of matches, so
 * they assume that matching rows stand next to each other.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis.Angebot;

namespace LanbeVio.Logics.Calculations
{
    /// <summary>
    /// Klasse zur strukturierten Darstellung von Zusammenstellungswerten.
    /// </summary>
    public class CalcStructure : IAvaCollectionItem
    {
        /// <summary>
        /// Ebene, auf welcher das Ergebnis steht 
        /// </summary>
        public int Level;

        /// <summary>
        /// Erg-Preis-Zeile 
        /// </summary>
        public ErgebnisPreis Value;

        /// <summary>
        /// Null when Value is null, so every use of Parent below must tolerate a missing price.
        /// </summary>
        public Position Parent => Value?.Parent;

        /// <summary>
        /// The Index is the collection key, so rows with the same level and position are merged
        /// into one. Example: Level 2 with PosIndex "01.02" gives "2|01.02"; with no parent it
        /// gives "2|".
        /// </summary>
        public virtual string Index => GetIndex(Level, Parent?.PosIndex);

        public CalcStructure()
        {
        }

        /// <summary>
        /// Level is copied, and Value becomes a new ErgebnisPreis built from the source's price.
        /// </summary>
        public CalcStructure(CalcStructure cs)
        {
            Level = cs.Level;
            Value = new ErgebnisPreis(cs.Value);
        }

        /// <summary>
        /// Adds the other price into this Value in place without checking the keys; the
        /// collection's Merge pairs rows by Index before calling this.
        /// </summary>
        public void Merge(CalcStructure cs)
        {
            Value.AddPreis(cs.Value, false);
        }

        public static string GetIndex(int level, string posIndex)
        {
            return level + "|" + posIndex;
        }

        /// <summary>
        /// Two rows are equal only when both the Index string and the price agree.
        /// </summary>
        public virtual bool IsEqual(IAvaCollectionItem item)
        {
            if (!(item is CalcStructure cs))
            {
                return false;
            }

            return cs.Index == Index && cs.Value.IsEqual(Value);
        }

        public virtual CalcStructure Copy()
        {
            return new CalcStructure(this);
        }
    }

    /// <summary>
    /// A result row whose key also separates by price period and service part, plus a text that is
    /// filled alongside the result.
    /// </summary>
    public class CalcStructureAbre : CalcStructure
    {
        /// <summary>
        /// Preisperiode eines Zuganges
        /// </summary>
        public string Preisperiode;

        /// <summary>
        /// Leistungsteil in welchen das Ergebnis ermittelt wird
        /// </summary>
        public string Leistungsteil;

        /// <summary>
        /// Zugangstext (Wird zusätzlich wie das Ergebnis befüllt)
        /// </summary>
        public string Text;

        public CalcStructureAbre()
        {
        }

        /// <summary>
        /// Text is copied as well, although it is not part of the Index.
        /// </summary>
        public CalcStructureAbre(CalcStructureAbre cs) : base(cs)
        {
            Preisperiode = cs.Preisperiode;
            Leistungsteil = cs.Leistungsteil;
            Text = cs.Text;
        }

        /// <summary>
        /// Example: Level 1, PosIndex "01", Preisperiode "P1" and Leistungsteil "A" give
        /// "1|01|P1|A"; null parts leave empty segments, as in "1|||".
        /// </summary>
        public override string Index => GetIndex(Level, Parent, Preisperiode, Leistungsteil);

        public static string GetIndex(int level, Position pos, string preisperiode, string leistungsteil)
        {
            return level + "|" + pos?.PosIndex + "|" + preisperiode + "|" + leistungsteil;
        }

        /// <summary>
        /// Only another CalcStructureAbre can be equal, compared by its four-part Index and its
        /// price.
        /// </summary>
        public override bool IsEqual(IAvaCollectionItem item)
        {
            if (!(item is CalcStructureAbre cs))
            {
                return false;
            }

            return cs.Index == Index && cs.Value.IsEqual(Value);
        }

        public override CalcStructure Copy()
        {
            return new CalcStructureAbre(this);
        }
    }

    public class CalcStructureCollection : AvaCollection<CalcStructure>
    {
        public CalcStructureCollection() : base(true)
        {
        }

        protected override AvaCollection<CalcStructure> GetCollectionConstructor()
        {
            return new CalcStructureCollection();
        }

        /// <summary>
        /// Delegates to the item's own Copy, so an Abre row stays an Abre row.
        /// </summary>
        protected override CalcStructure Copy(CalcStructure item)
        {
            return item.Copy();
        }

        /// <summary>
        /// Returns only the first contiguous run of matches. Example: with levels 1,2,2,1,2 and
        /// level 2, only the second and third rows come back.
        /// </summary>
        public CalcStructureCollection GetItemsFromLevel(int level)
        {
            CalcStructureCollection csc = new CalcStructureCollection();
            bool found = false;

            foreach (CalcStructure cs in this)
            {
                if (cs.Level == level)
                {
                    csc.Add(cs);
                    found = true;
                }

                // If already match found and current cs doesn't match it would be a redundant search
                if (cs.Level != level && found == true)
                {
                    break;
                }
            }

            return csc;
        }

        public CalcStructureCollection GetItemsFromPosTyp(PosTyp posTyp)
        {
            CalcStructureCollection csc = new CalcStructureCollection();
            bool found = false;

            foreach (CalcStructure cs in this)
            {
                // Rows without a Parent never match, because the lifted comparison with null is
                // false.
                if (cs.Parent?.Typ == posTyp)
                {
                    csc.Add(cs);
                    found = true;
                }

                // If already match found and current cs doesn't match it would be a redundant search
                if (cs.Parent?.Typ != posTyp && found == true)
                {
                    break;
                }
            }

            return csc;
        }

        public CalcStructureCollection GetItemsFromSumItem(PositionsIndexClass pos)
        {
            CalcStructureCollection csc = new CalcStructureCollection();
            bool found = false;

            foreach (CalcStructure cs in this)
            {
                // When pos is null, rows whose Parent is null match, and the search again stops
                // after the first run.
                if (cs.Parent?.Index == pos?.Index)
                {
                    csc.Add(cs);
                    found = true;
                }

                // If already match found and current cs doesn't match it would be a redundant search
                if (cs.Parent?.Index != pos?.Index && found == true)
                {
                    break;
                }
            }

            return csc;
        }

        /// <summary>
        /// Keys that are new are added as copies, so the incoming collection's rows are not put
        /// into this one. Keys that exist are summed into the present row. A key that appears twice
        /// in csCol is added first and then merged into that copy.
        /// </summary>
        public void Merge(CalcStructureCollection csCol)
        {
            foreach (CalcStructure cs in csCol)
            {
                if (!Contains(cs.Index))
                {
                    // The copy keeps the incoming item's type, so Abre-specific fields of the
                    // incoming item are carried over.
                    Add(cs.Copy());
                }
                else
                {
                    this[cs.Index].Merge(cs);
                }
            }
        }
    }
}
