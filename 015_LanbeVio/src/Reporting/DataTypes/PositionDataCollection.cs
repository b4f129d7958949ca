/*
 * Keeps report rows keyed by their Id in sorted order, with a second map from PosIndex to Id for
 * lookup by position index. Enumeration, CopyTo and FirstId follow ascending Id, not the order of
 * adding. IndexOf returns an item's Id rather than a list position, and the int indexer also takes
 * an Id, so callers must treat indexes as Ids.
 */
using System.Collections;
using System.IO.Compression;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.Reporting.DataTypes
{
    public class PositionDataCollection : IList<PositionData>
    {
        private readonly Dictionary<string, int> _posIndexMap = new();
        private readonly SortedDictionary<int, PositionData> _posDataDictionary = new();

        public IEnumerator<PositionData> GetEnumerator()
        {
            return _posDataDictionary.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(PositionData item)
        {
            if (item == null)
            {
                return;
            }

            // Adding an item whose Id is already present throws, because SortedDictionary.Add
            // rejects duplicate keys.
            _posDataDictionary.Add(item.Id, item);
            // Only the first row with a given PosIndex is mapped. Later rows with the same
            // PosIndex can be reached by Id only.
            if (!string.IsNullOrEmpty(item.PosIndex) && !_posIndexMap.ContainsKey(item.PosIndex))
            {
                _posIndexMap.Add(item.PosIndex, item.Id);
            }
        }

        public void Clear()
        {
            _posDataDictionary.Clear();
            _posIndexMap.Clear();
        }

        public bool Contains(PositionData item)
        {
            if (item == null)
            {
                return false;
            }
            return _posDataDictionary.ContainsKey(item.Id);
        }
        public bool Contains(string posIndex)
        {
            return _posIndexMap.ContainsKey(posIndex);
        }
        public bool Contains(int id)
        {
            return _posDataDictionary.ContainsKey(id);
        }

        public void CopyTo(PositionData[] array, int arrayIndex)
        {
            _posDataDictionary.Values.CopyTo(array, arrayIndex);
        }

        public bool Remove(PositionData item)
        {
            if (item == null)
            {
                return false;
            }

            // Returns true only when the Id entry was removed and the index map still pointed this
            // PosIndex at the same Id. A row whose PosIndex maps to an earlier row is dropped from
            // the Id map, leaves that earlier mapping in place and yields false.
            return _posDataDictionary.Remove(item.Id) && item.PosIndex != null
                && _posIndexMap.TryGetValue(item.PosIndex, out var mappedId) && mappedId == item.Id
                && _posIndexMap.Remove(item.PosIndex);
        }

        public int Count => _posDataDictionary.Count;

        public bool IsReadOnly => false;

        public int IndexOf(PositionData item)
        {
            if (item == null)
            {
                return -1;
            }
            return item.Id;
        }

        public void Insert(int index, PositionData item)
        {
        }

        public void RemoveAt(int index)
        {
        }

        /// <summary>
        /// Returns the smallest Id and throws when the collection is empty, because First needs at
        /// least one entry.
        /// </summary>
        public int FirstId => _posDataDictionary.First().Value.Id;

        public PositionData this[int index]
        {
            get => _posDataDictionary[index];
            set
            {
                _posDataDictionary[index] = value;
                // Setting by Id also points the row's PosIndex at that Id and overwrites any
                // earlier mapping for that index.
                _posIndexMap[value.PosIndex] = index;
            }
        }

        public PositionData this[string posIndex]
        {
            get => _posDataDictionary[_posIndexMap[posIndex]];
            set
            {
                // The key is mapped to the row's Id first, and the row is then stored under that
                // Id, so the key and the row's own PosIndex may differ.
                _posIndexMap[posIndex] = value.Id;
                _posDataDictionary[_posIndexMap[posIndex]] = value;
            }
        }

        public bool IsPvInPrintPositions()
        {
            // True when at least one row has a non-empty Pv. The Zz check below works the same
            // way.
            return _posDataDictionary.Values.Any(pos => !string.IsNullOrEmpty(pos.Pv));
        }

        public bool IsZzInPrintPositions()
        {
            return _posDataDictionary.Values.Any(pos => !string.IsNullOrEmpty(pos.Zz));
        }
    }
}
