/*
 * Rows describing blank texts, with their type, number, text position and parameter index, are
 * kept in a collection that lets each non-empty parameter index sit on one row only. A second
 * dictionary holds the rows' original state. CommitDictionaryToCurrent rebuilds the live
 * Dictionary from it, and GetNewFromOldMap compares the orders before and after a reordering
 * against it and the live rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;

namespace LanbeVio.UiControls.RichEdit
{
    public class LueckenTextId : IAvaCollectionItem, IAvaSortOrder
    {
        public string ParameterIndex;
        public LargeString Text;
        public LueckenType Typ;
        public int Nummer;
        public int TextPosition;

        /// <summary>
        /// Nummer is padded to two digits, so 7 gives the suffix "07"; numbers above 99 keep all
        /// their digits.
        /// </summary>
        public string Index => Typ.ShortDisplay + Nummer.ToString("00");
        /// <summary>
        /// Seven-digit zero padding makes string order match numeric order: 42 becomes "0000042",
        /// which sorts before "0000100".
        /// </summary>
        public string AlternativeSortOrder => TextPosition.ToString("0000000");
        public bool IsEqual(IAvaCollectionItem item) => true;
    }

    /// <inheritdoc cref="LanbeVio.DataTypes.AvaCollection{LueckenTextId}"/>
    public class LueckeTextIdCollection : AvaCollection<LueckenTextId>
    {
        /// <summary>
        /// Gets the dictionary of blank texts in their original state.
        /// </summary>
        public Dictionary<string, LueckenTextId> OriginalStateDictionary;

        public LueckeTextIdCollection() : base(true) =>
            OriginalStateDictionary = new Dictionary<string, LueckenTextId>();

        protected override AvaCollection<LueckenTextId> GetCollectionConstructor() => new LueckeTextIdCollection();

        /// <summary>
        /// Copying yields the same row instance, not a duplicate.
        /// </summary>
        protected override LueckenTextId Copy(LueckenTextId item) => item;

        public override void Add(LueckenTextId item)
        {
            // Null items are ignored without error.
            if (item == null)
                return;

            // If the parameter kennung is already used by another row, invalidate that one.
            if (!string.IsNullOrEmpty(item.ParameterIndex))
            {
                // The conflicting row stays in the collection but loses its parameter index, and
                // the new row takes it over.
                LueckenTextId conflict = Dictionary.Values.FirstOrDefault(i => i.ParameterIndex == item.ParameterIndex);
                if (conflict != null)
                    conflict.ParameterIndex = "";
            }

            base.Add(item);
        }

        public void CommitDictionaryToCurrent()
        {
            // The live dictionary is replaced by a new sorted one filled from
            // OriginalStateDictionary, dropping its current entries; the row objects are shared,
            // so they keep any changes made to them since.
            Dictionary = new SortedDictionary<string, LueckenTextId>();
            foreach (KeyValuePair<string, LueckenTextId> item in OriginalStateDictionary)
                Dictionary.Add(item.Key, item.Value);
        }

        /// <summary>
        /// All ParameterKennung values currently used by this collection's rows.
        /// </summary>
        public List<string> GetUsedParameterkennungen() =>
            GetListBySortId()
                .Where(up => !string.IsNullOrEmpty(up.ParameterIndex))
                .Select(ie => ie.ParameterIndex)
                .ToList();

        /// <summary>
        /// Maps each position in <paramref name="orderAfterReorder"/> to the index of its former row
        /// (from <paramref name="orderBeforeReorder"/>) in <see cref="OriginalStateDictionary"/>,
        /// and each new row to the parameter index of its former row.
        /// </summary>
        public System.Tuple<Dictionary<int, int>, Dictionary<string, string>> GetNewFromOldMap(
            List<string> orderBeforeReorder, List<string> orderAfterReorder)
        {
            Dictionary<int, int> click = new Dictionary<int, int>();
            Dictionary<string, string> pki = new Dictionary<string, string>();

            var scannedPositions = OriginalStateDictionary.Values.ToList().Select(l => l.Index).ToList();

            for (int i = 0; i < orderAfterReorder.Count; i++)
            {
                // Positions beyond the old order's length get no entry in either map.
                if (i >= orderBeforeReorder.Count) continue;

                click.Add(i, -1);
                // All original rows are scanned; if several have the same Index the last match
                // wins, and no match leaves -1.
                for (int v = 0; v < scannedPositions.Count; v++)
                {
                    if (scannedPositions[v] == orderBeforeReorder[i])
                        click[i] = v;
                }

                string key = orderBeforeReorder[i];
                // The parameter index is read from the live Dictionary under the old key, and a
                // missing key gives "".
                string pk = Dictionary.TryGetValue(key, out var oldItem) ? oldItem.ParameterIndex : "";
                // With before ["A01","B02"], after ["B02","A01"] and original Index order
                // ["A01","B02"], the result is click {0→0, 1→1} and pki {"B02"→A01's parameter
                // index, "A01"→B02's}; a repeated name in the new order throws from Add.
                pki.Add(orderAfterReorder[i], pk);
            }

            return new Tuple<Dictionary<int, int>, Dictionary<string, string>>(click, pki);
        }
    }
}
