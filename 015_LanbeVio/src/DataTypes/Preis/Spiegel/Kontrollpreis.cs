/*
 * Stores control totals of a bid comparison, one value per sum type, variant and position. Each
 * Kontrollpreis is keyed by that triple. The collection offers lookup and upsert by the triple,
 * where writing a zero value removes the entry.
 */
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.DataTypes.Preis.Spiegel
{
    [Serializable]
    public class Kontrollpreis : IAvaCollectionItem
    {
        public Position ParentPos;
        public SumType Type;
        public decimal Value;
        public Variantengruppe Variante;

        /// <summary>
        /// Kinds of control total. Each member's numeric value is the first part of Index, so
        /// reordering the members changes every Index.
        /// </summary>
        public enum SumType
        {
            GroupSum,
            Tax,
            TotalSumWithOutDiscount,
            TotalSumWithDiscount,
            TotalTax,
            TotalSumWithTax,
            TotalSumWithSkonto,
            SumOfAllEinheitspreis
        }

        public Kontrollpreis(Position pos, SumType type, decimal value, Variantengruppe vg = null)
        {
            ParentPos = pos;
            Type = type;
            Value = value;
            Variante = vg;
        }

        public Kontrollpreis() : this(null, SumType.GroupSum, 0, null)
        {
        }

        public Kontrollpreis(Kontrollpreis cp) : this(cp.ParentPos, cp.Type, cp.Value, cp.Variante) { }

        /// <summary>
        /// Key of the form "type|variant number|position index", with an empty part for a missing
        /// variant or position. For example, Tax with no variant gives "1||" followed by the
        /// position's PosIndex.
        /// </summary>
        public string Index
        {
            get
            {
                return string.Format("{0}|{1}|{2}", (int)Type, Variante != null ? Variante.Nummer : "", ParentPos != null ? ParentPos.PosIndex : "");
            }
        }

        /// <summary>
        /// Compares type, value and variant but not the parent position, so equal totals for
        /// different positions count as equal.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            Kontrollpreis cp = item as Kontrollpreis;
            if (cp == null)
            {
                return false;
            }
            return Type == cp.Type && Value == cp.Value && Variante == cp.Variante;
        }
    }

    [Serializable]
    public class KontrollpreisCollection : AvaCollection<Kontrollpreis>
    {
        protected override AvaCollection<Kontrollpreis> GetCollectionConstructor()
        {
            return new KontrollpreisCollection();
        }

        protected override Kontrollpreis Copy(Kontrollpreis item)
        {
            return new Kontrollpreis(item);
        }

        /// <summary>
        /// Builds a probe with the same key and returns the stored value, or 0 if no entry exists.
        /// </summary>
        public decimal GetValue(Kontrollpreis.SumType type, Position lp, Variantengruppe vg)
        {
            Kontrollpreis cp = new Kontrollpreis(lp, type, 0, vg);
            if (Contains(cp.Index))
            {
                return this[cp.Index].Value;
            }
            return 0;
        }

        /// <summary>
        /// A non-zero value inserts or replaces the entry under its key directly in the dictionary,
        /// bypassing the Add filter. A zero value removes it, so a missing entry and a zero total
        /// read the same through GetValue.
        /// </summary>
        public void UpdateValue(Kontrollpreis.SumType type, Position lp, Variantengruppe vg, decimal value)
        {
            Kontrollpreis cp = new Kontrollpreis(lp, type, value, vg);
            if (cp.Value != 0)
            {
                Dictionary[cp.Index] = cp;
            }
            else
            {
                if (Dictionary.ContainsKey(cp.Index))
                {
                    Dictionary.Remove(cp.Index);
                }
            }
        }

        /// <summary>
        /// Entries tied to a position are accepted only as GroupSum, and other types with a
        /// position are dropped without notice. Null items and items without a position go on to
        /// the base Add.
        /// </summary>
        public override void Add(Kontrollpreis item)
        {
            if (item != null && item.ParentPos != null && item.Type != Kontrollpreis.SumType.GroupSum)
            {
                return;

            }
            base.Add(item);
        }

        public KontrollpreisCollection() : base(true)
        {
        }
    }
}
