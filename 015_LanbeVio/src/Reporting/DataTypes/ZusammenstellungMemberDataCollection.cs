/*
 * Keeps ZusammenstellungMemberData items in a SortedDictionary keyed by each item's PosId and
 * exposes them through the IList interface. Enumeration and CopyTo yield items in ascending key
 * order, so items added with PosIds 7, 2 and 5 come out as 2, 5, 7. The int arguments of Insert,
 * RemoveAt and the indexer are used as dictionary keys, not as list positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace LanbeVio.Reporting.DataTypes
{
    public class ZusammenstellungMemberDataCollection : IList<ZusammenstellungMemberData>
    {
        /// <summary>
        /// The only storage. The key is the PosId for items added through Add or AddRange, or the
        /// caller's int for Insert and the indexer setter.
        /// </summary>
        private readonly SortedDictionary<int, ZusammenstellungMemberData> _zusDataDictionary;

        public ZusammenstellungMemberDataCollection()
        {
            _zusDataDictionary = new SortedDictionary<int, ZusammenstellungMemberData>();
        }

        public IEnumerator<ZusammenstellungMemberData> GetEnumerator()
        {
            return _zusDataDictionary.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(ZusammenstellungMemberData item)
        {
            if (item == null)
                return;
            // Null items are skipped. A PosId that is already present makes the dictionary throw
            // ArgumentException.
            _zusDataDictionary.Add(item.PosId, item);
        }

        public void AddRange(ZusammenstellungMemberDataCollection col)
        {
            if (col == null)
                return;

            // A duplicate PosId throws partway through, and the items of col added before it stay
            // in this collection.
            foreach (ZusammenstellungMemberData item in col)            
                _zusDataDictionary.Add(item.PosId, item);
        }

        public void Clear()
        {
            _zusDataDictionary.Clear();
        }

        public bool Contains(ZusammenstellungMemberData item)
        {
            if (item == null)
                return false;
            return Contains(item.PosId);
        }

        public bool Contains(int zusIndex)
        {
            return _zusDataDictionary.ContainsKey(zusIndex);
        }

        public void CopyTo(ZusammenstellungMemberData[] array, int arrayIndex)
        {
            _zusDataDictionary.Values.CopyTo(array, arrayIndex);
        }

        public bool Remove(ZusammenstellungMemberData item)
        {
            if (item == null)
                return false;
            return _zusDataDictionary.Remove(item.PosId);
        }

        public int Count => _zusDataDictionary.Count;    
        public bool IsReadOnly => false;       
        public int IndexOf(ZusammenstellungMemberData item)
        {
            if (item == null)
                return -1;
            // Returns the item's own ListId without checking whether the item is stored here.
            return item.ListId;
        }

        public void Insert(int index, ZusammenstellungMemberData item)
        {
            _zusDataDictionary.Add(index, item);
        }

        public void RemoveAt(int index)
        {
            // A key that is not present is ignored.
            _zusDataDictionary.Remove(index);
        }

        public ZusammenstellungMemberData this[int index]
        {
            // Get throws KeyNotFoundException for a key that is not present. Set adds or replaces
            // under the given key without checking the item's PosId.
            get => _zusDataDictionary[index];
            set => _zusDataDictionary[index] = value;
        }
    }
}
