/*
 * Stores one tagged quantity, together with the collection type that holds such entries. Besides
 * the resolved group references, an entry keeps the raw group keys read on import until MengeClass
 * resolves them. The collection's appending Add combines entries that share type, calculation
 * group and price group instead of storing them twice.
 */
using System;
using System.Linq;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.DataTypes.Pos.Menge {
    [Serializable]
    public class MengenEntry : IAvaCollectionItem,IAvaSortOrderManagement {
        public Decimal Value;
        public MType Type;
        public ICalcGroup CalcGroup;
        public IPriceGroup PriceGroup;
        public ICalcFilter CalcFilter;
        
        public string CalcGroupImport;
        public string PriceGroupImport;

        public int Id { get; set; }
        public int LineExtender { get; set; }
        /// <summary>
        /// Id is padded to five digits and LineExtender to three, so Id 12 with LineExtender 3
        /// gives "00012003"; string order then follows Id and then LineExtender for Ids up to
        /// 99999.
        /// </summary>
        public string Index => Id.ToString("00000")+LineExtender.ToString("000");

        public MengenEntry()
            : this(0, MType.Input, 0, null, null, null) {
        }

        public MengenEntry(int id, MType type, Decimal value, ICalcGroup cg = null, IPriceGroup pg = null, ICalcFilter cf = null) {
            Id = id;
            Type = type;
            Value = value;
            CalcGroup = cg;
            PriceGroup = pg;
            CalcFilter = cf;
        }
        /// <summary>
        /// Copies the value and the references but not the import keys, so a copy carries only
        /// resolved groups.
        /// </summary>
        public MengenEntry(MengenEntry me) {
            Id = me.Id;
            LineExtender = me.LineExtender;
            Type = me.Type;
            Value = me.Value;
            CalcGroup = me.CalcGroup;
            PriceGroup = me.PriceGroup;
            CalcFilter = me.CalcFilter;
        }

        /// <summary>
        /// Ignores Id, LineExtender and the import keys, so entries with the same content at
        /// different positions count as equal.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item) {
            var itemCasted = item as MengenEntry;
            if (itemCasted == null) {
                return false;
            }
            return (Value==itemCasted.Value 
                && Type==itemCasted.Type
                && PriceGroup == itemCasted.PriceGroup
                && CalcGroup == itemCasted.CalcGroup
                && CalcFilter == itemCasted.CalcFilter);
        }

        public bool IsEmpty() {
            return Value == 0;
        }

        public override string ToString() {
            return $"{Id}[{Type}]{CalcGroupImport}{PriceGroupImport} - {Value}";
        }
    }
    
    public class MengenEntryCol : AvaCollection<MengenEntry> {

        public MengenEntryCol() : base(true) {
        }

        public void Add(MengenEntry me, bool append, int roundingDigits = 3) {
            // CalcFilter is not part of the match, so entries that differ only in filter are
            // combined into one.
            var existingEntry = Dictionary.Values.FirstOrDefault(x => x.Type == me.Type && x.CalcGroup == me.CalcGroup && x.PriceGroup == me.PriceGroup);
            if (existingEntry != null) {
                if (append) {
                    // Both values are rounded before adding, and once folded in, the incoming
                    // entry itself, including its Id, is discarded.
                    existingEntry.Value = Math.Round(existingEntry.Value, roundingDigits, MidpointRounding.AwayFromZero) + Math.Round(me.Value, roundingDigits, MidpointRounding.AwayFromZero);
                }
                else {
                    existingEntry.Value = me.Value;
                }
            }
            else {
                Add(me);
            }
        }
        protected override AvaCollection<MengenEntry> GetCollectionConstructor() {
            return new MengenEntryCol();
        }

        protected override MengenEntry Copy(MengenEntry item) {
            return new MengenEntry(item);
        }
    }
}
