/*
 * Keeps report header entries in a list-like collection backed by a dictionary keyed by each
 * entry's ListId, so the IList members that take an index treat it as a ListId, not a position.
 * Enumeration and CopyTo return entries in ascending ListId order. Add and Remove ignore null
 * entries.
 */
using System.Collections.Generic;

namespace LanbeVio.Reporting.DataTypes
{
    public class ZusammenstellungHeaderDataCollection : IList<ZusammenstellungHeaderData>
    {
        /// <summary>
        /// There is at most one entry per ListId, and sorted keys fix the order: ids 7, 2, 5
        /// enumerate as 2, 5, 7.
        /// </summary>
        private readonly SortedDictionary<int, ZusammenstellungHeaderData> _zusDataDictionary = new SortedDictionary<int, ZusammenstellungHeaderData>();

        public IEnumerator<ZusammenstellungHeaderData> GetEnumerator()
        {
            return _zusDataDictionary.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(ZusammenstellungHeaderData item)
        {
            if (item == null)
            {
                return;
            }

            // Adding a second entry with a ListId already present makes SortedDictionary.Add throw
            // ArgumentException.
            _zusDataDictionary.Add(item.ListId, item);
        }

        public void Clear()
        {
            _zusDataDictionary.Clear();
        }

        public bool Contains(ZusammenstellungHeaderData item)
        {
            if (item == null)
            {
                return false;
            }

            // Scans all values, so cost grows with Count.
            return _zusDataDictionary.ContainsValue(item);
        }

        public bool Contains(int index)
        {
            return _zusDataDictionary.ContainsKey(index);
        }

        public void CopyTo(ZusammenstellungHeaderData[] array, int arrayIndex)
        {
            _zusDataDictionary.Values.CopyTo(array, arrayIndex);
        }

        public bool Remove(ZusammenstellungHeaderData item)
        {
            if (item == null)
            {
                return false;
            }

            return _zusDataDictionary.Remove(item.ListId);
        }

        public int Count
        {
            get { return _zusDataDictionary.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public int IndexOf(ZusammenstellungHeaderData item)
        {
            if (item == null)
            {
                return -1;
            }

            // Returns the entry's own ListId without checking that it is stored here.
            return item.ListId;
        }

        public void Insert(int index, ZusammenstellungHeaderData item)
        {
            // The key is the index argument, not item.ListId; an index already present throws
            // ArgumentException.
            _zusDataDictionary.Add(index, item);
        }

        public void RemoveAt(int index)
        {
            _zusDataDictionary.Remove(index);
        }

        public ZusammenstellungHeaderData this[int index]
        {
            get
            {
                // A missing key throws KeyNotFoundException, while the setter adds or replaces.
                return _zusDataDictionary[index];
            }
            set
            {
                _zusDataDictionary[index] = value;
            }
        }
    }
}
