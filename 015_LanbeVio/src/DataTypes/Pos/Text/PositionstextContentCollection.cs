/*
 * Keeps position texts in a SortedDictionary keyed by Id and exposes them as an IList, where a
 * list index is a position in ascending Id order, not an Id. Add and Copy take the key from Id.
 * The indexer setter and outside changes to Id can let keys and Ids differ until UpdateIndex
 * rebuilds the dictionary from the current Ids. The int-keyed GetItem, Contains and Remove work on
 * Ids; the IList members work on positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.DataTypes.Pos.Text
{
    public sealed class PositionstextContentCollection : IList<PositionstextContent>
    {
        #region Fields (1)

        private SortedDictionary<int, PositionstextContent> _ptcDictionary;

        #endregion Fields (1)

        #region Constructors (1)

        public PositionstextContentCollection()
        {
            _ptcDictionary = [];
        }

        #endregion Constructors (1)

        #region Methods (16)

        public IEnumerator<PositionstextContent> GetEnumerator()
        {
            return _ptcDictionary.Values.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(int key, PositionstextContent pt)
        {
            // Overwrites the item's Id so that key and Id agree.
            pt.Id = key;
            Add(pt);
        }

        public void Add(PositionstextContent pt)
        {
            if (pt != null)
            {
                // Null items are ignored; an Id already present makes SortedDictionary.Add throw
                // ArgumentException.
                _ptcDictionary.Add(pt.Id, pt);
            }
        }

        public void Clear()
        {
            _ptcDictionary.Clear();
        }

        public bool Contains(PositionstextContent pt)
        {
            return _ptcDictionary.ContainsValue(pt);
        }

        public void CopyTo(PositionstextContent[] array, int arrayOffset)
        {
            int i = 0;
            foreach (var ptc in _ptcDictionary.Values)
            {
                array[arrayOffset + i] = ptc;
                i++;
            }
        }

        public bool Remove(PositionstextContent item)
        {
            // Returns false when the item is not in the collection, since no key matches.
            int? key = _ptcDictionary.Where(kvp => kvp.Value == item).Select(static kvp => (int?)kvp.Key).FirstOrDefault();
            return key.HasValue && _ptcDictionary.Remove(key.Value);
        }

        public int Count => _ptcDictionary.Count;

        public bool IsReadOnly => false;

        public int IndexOf(PositionstextContent item)
        {
            // Builds a list of all values on each call; the result is the position in ascending Id
            // order, or -1.
            return _ptcDictionary.Values.ToList().IndexOf(item);
        }

        public void Insert(int index, PositionstextContent item)
        {
            // Positions are fixed by the Ids, so an item cannot be placed at a chosen index.
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        public PositionstextContent this[int index]
        {
            get
            {
                // ElementAt walks the dictionary from the start, so each access costs time
                // proportional to index.
                return _ptcDictionary.ElementAt(index).Value;
            }
            set
            {
                // Replaces the value under the existing key without looking at value.Id.
                _ptcDictionary[_ptcDictionary.ElementAt(index).Key] = value;
            }
        }

        #endregion Methods (16)

        public PositionstextContent GetItem(int index)
        {
            // Here the argument is an Id key, not a position; a missing key throws
            // KeyNotFoundException.
            return _ptcDictionary[index];
        }

        public bool Contains(int index)
        {
            return _ptcDictionary.ContainsKey(index);
        }

        public bool Remove(int index)
        {
            return _ptcDictionary.Remove(index);
        }

        public PositionstextContentCollection Copy()
        {
            var col = new PositionstextContentCollection();
            foreach (var kvp in _ptcDictionary)
            {
                // Each item is copied with the PositionstextContent copy constructor and kept
                // under the same key.
                col._ptcDictionary.Add(kvp.Key, new PositionstextContent(kvp.Value));
            }
            return col;
        }

        public List<int> GetKeys()
        {
            return _ptcDictionary.Keys.ToList();
        }

        public void UpdateIndex()
        {
            // Rebuilds the keys from each item's current Id. Duplicate Ids make Add throw before
            // the field is replaced, leaving the old dictionary in place.
            var newDict = new SortedDictionary<int, PositionstextContent>();
            foreach (var item in _ptcDictionary.Values)
            {
                newDict.Add(item.Id, item);
            }
            _ptcDictionary = newDict;
        }
    }
}
