/*
 * Shared value types for the data layer. AvaCollection keeps items in a SortedDictionary keyed by
 * each item's Index. For items that implement IAvaSortOrderManagement, it numbers, inserts and
 * moves lines by Id and LineExtender, then rebuilds keys with UpdateIndex once those fields
 * change. AvaDateTime wraps a DateTime with an IsSet flag, so an unset value reads as empty
 * strings and as the current time in calculations; AvaDateTimeDateView shows only the date.
 * AvaEnumType gives subclasses a fixed list of named instances looked up by Name or display text,
 * and Skonto and SkontoAbre hold a cash-discount percentage with payment days.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace LanbeVio.DataTypes
{
    #region AvaCollection

    /// <summary>
    /// Derived classes supply GetCollectionConstructor, returning an empty instance of their own
    /// type, and Copy, returning a copy of one item; ItemCopy, ShallowCopy, ApplyStashToCollection
    /// and MoveCopy build their results through the former. Keys use the comparer chosen at
    /// construction, case-insensitive invariant by default, so "A1" and "a1" are one key.
    /// Enumeration, the int indexer and IndexOf all follow sorted key order.
    /// </summary>
    [System.Serializable]
    public abstract class AvaCollection<T> : IList<T> where T : IAvaCollectionItem
    {
        /// <summary>
        /// Reassigned by UpdateIndex and MoveCopy; a reference taken before those calls still
        /// points to the old dictionary.
        /// </summary>
        protected SortedDictionary<string, T> Dictionary;
        /// <summary>
        /// When true, ItemCopy and ShallowCopy leave out the entry stored under the empty key.
        /// </summary>
        protected bool IgnoreEmptyKeyInCopy = false;
        private readonly bool _ignoreCase;

        protected abstract AvaCollection<T> GetCollectionConstructor();

        protected abstract T Copy(T item);

        protected AvaCollection(bool ignoreCase = true)
        {
            Dictionary = new SortedDictionary<string, T>(ignoreCase ? StringComparer.InvariantCultureIgnoreCase : StringComparer.InvariantCulture);
            _ignoreCase = ignoreCase;
        }

        /// <summary>
        /// Takes over the other collection's case setting and its item references, so items are
        /// shared, not cloned. Entries are added under each item's current Index, so an item whose
        /// Index changed since it was stored is rekeyed here, and two items with the same Index
        /// make Dictionary.Add throw.
        /// </summary>
        protected AvaCollection(AvaCollection<T> ac) : this(ac._ignoreCase)
        {
            foreach (var pair in ac.Dictionary)
            {
                this.Dictionary.Add(pair.Value.Index, pair.Value);
            }
        }

        /// <summary>
        /// Items whose Index is already present under the chosen comparer are skipped, so the first
        /// item with a given Index wins; the Where runs lazily and sees keys added earlier in the
        /// same loop.
        /// </summary>
        protected AvaCollection(List<T> ac, bool ignoreCase = true) : this(ignoreCase)
        {
            foreach (var item in ac.Where(lp => !Dictionary.ContainsKey(lp.Index)))
            {
                Dictionary.Add(item.Index, item);
            }
        }

        #region IList<T> Members
        //-------------------------------------------------------------------------------------------
        // indexer is only valid with IndexKey
        public T this[string key] { get { return Dictionary[key]; } set { Dictionary[key] = value; } }
        #endregion

        #region ICollection<T> Members
        //-------------------------------------------------------------------------------------------
        public IEnumerator<T> GetEnumerator()
        {
            return Dictionary.Values.GetEnumerator();
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator() => GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Uses ordinal ignore-case matching on Index values regardless of the collection's
        /// comparer, by a linear scan over all items.
        /// </summary>
        public bool IsKeyExistingCaseInsensitive(string key) => this.Any(obj => obj.Index.Equals(key, StringComparison.OrdinalIgnoreCase));
        //-------------------------------------------------------------------------------------------

        private void Add(string key, T t)
        {
            Dictionary.Add(key, t);
        }

        /// <summary>
        /// Null items and items whose Index is already present are ignored without error, so Add
        /// never replaces an existing entry; the string indexer overwrites instead.
        /// </summary>
        public virtual void Add(T item)
        {
            if (item != null && !Contains(item.Index))
                Add(item.Index, item);
        }

        public virtual void Clear() => Dictionary.Clear();

        public bool ContainsValue(T t) => Dictionary.ContainsValue(t);

        //-------------------------------------------------------------------------------------------
        public bool Contains(T t) => t != null && Contains(t.Index);
        //-------------------------------------------------------------------------------------------
        public bool Contains(string key) => key != null && Dictionary.ContainsKey(key);
        //-------------------------------------------------------------------------------------------
        public void CopyTo(T[] array, int arrayOffset)
        {
            Dictionary.Values.CopyTo(array, arrayOffset);
        }
        //-------------------------------------------------------------------------------------------
        public virtual bool Remove(T item) => item != null && Dictionary.Remove(item.Index);

        public int Count => Dictionary.Count;

        public bool IsReadOnly => false;

        /// <summary>
        /// Position-based access walks the sorted dictionary with ElementAt, so each call is linear
        /// in Count; the setter replaces the value under the existing key without rekeying, even if
        /// the new item's Index differs.
        /// </summary>
        public T this[int index]
        {
            get { return Dictionary.ElementAt(index).Value; }
            set { Dictionary[Dictionary.ElementAt(index).Key] = value; }
        }

        /// <summary>
        /// Copies the values to a list on each call; the position matches the int indexer's order,
        /// and matching uses the list's default equality for T.
        /// </summary>
        public int IndexOf(T item) => Dictionary.Values.ToList().IndexOf(item);

        /// <summary>
        /// Positions follow key order, so inserting at a position is not supported; InsertLine
        /// places sort-managed items by Id instead.
        /// </summary>
        public void Insert(int index, T item)
        {
            throw new System.NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new System.NotSupportedException();
        }
        #endregion

        /// <summary>
        /// Removes by key under the collection's comparer and returns false when the key is absent.
        /// </summary>
        public bool Remove(string key)
        {
            return Dictionary.Remove(key);
        }

        /// <summary>
        /// Builds an empty instance of the concrete type and stores a Copy of each item under its
        /// current key, skipping the empty key when IgnoreEmptyKeyInCopy is set. CopyProperties
        /// then transfers subclass state onto the new collection.
        /// </summary>
        public virtual AvaCollection<T> ItemCopy()
        {
            var ob = GetCollectionConstructor();
            foreach (KeyValuePair<string, T> pair in Dictionary)
            {
                if (!IgnoreEmptyKeyInCopy || pair.Key != "")
                    ob.Dictionary[pair.Key] = Copy(pair.Value);
            }
            CopyProperties(ob);
            return ob;
        }

        /// <summary>
        /// Hook for subclasses to copy their own fields onto target; ShallowCopy does not call it.
        /// </summary>
        protected virtual void CopyProperties(AvaCollection<T> target)
        {
        }

        /// <summary>
        /// Same key filter as ItemCopy, but the new collection shares the item instances, so a
        /// change to an item through either collection shows in both.
        /// </summary>
        public AvaCollection<T> ShallowCopy()
        {
            var ob = GetCollectionConstructor();
            foreach (var pair in Dictionary)
            {
                if (!IgnoreEmptyKeyInCopy || pair.Key != "")
                    ob.Dictionary.Add(pair.Key, pair.Value);
            }

            return ob;
        }

        //-------------------------------------------------------------------------------------------
        public override string ToString()
        {
            var str = new StringBuilder();
            foreach (var pair in Dictionary)
            {
                str.AppendLine($"[{pair.Key}] {pair.Value}");
            }
            return str.ToString();
        }

        /// <summary>
        /// Equal when counts match and every item here has an entry under the same Index in avaCol
        /// whose IsEqual accepts it; lookups use avaCol's comparer. avaCol must not be null.
        /// </summary>
        public virtual bool IsEqual(AvaCollection<T> avaCol)
        {
            if (Count != avaCol.Count)
                return false;
            foreach (var item in Dictionary.Values)
            {
                if (avaCol.Contains(item.Index))
                {
                    if (avaCol[item.Index].IsEqual(item))
                        continue;
                }
                return false;
            }
            return true;
        }

        public List<string> GetKeys()
        {
            return Dictionary.Keys.ToList();
        }

        /// <summary>
        /// Rekeys after items' Index values changed by building a new dictionary with the same
        /// comparer and storing each item under its current Index. If two items now share an Index,
        /// the one later in old key order replaces the earlier and Count drops.
        /// </summary>
        public virtual void UpdateIndex()
        {
            var newDic = new SortedDictionary<string, T>(Dictionary.Comparer);
            foreach (var item in Dictionary.Values)
            {
                newDic[item.Index] = item;
            }
            Dictionary = newDic;
        }

        /// <summary>
        /// Returns a new collection and leaves this one's dictionary as it is. It starts from this
        /// collection's items, removes every deleteStash item by Index, then sets each stash item
        /// under its Index, replacing or adding, so stash wins over a delete of the same key. Items
        /// are shared, not copied.
        /// </summary>
        public AvaCollection<T> ApplyStashToCollection(AvaCollection<T> stash, AvaCollection<T> deleteStash)
        {
            var col = GetCollectionConstructor();
            foreach (var o in Dictionary.Values)
            {
                col.Add(o);
            }

            foreach (var o in deleteStash)
            {
                col.Remove(o);
            }

            foreach (var o in stash)
            {
                col[o.Index] = o;
            }
            return col;
        }

        /// <summary>
        /// OrderBy is stable, so items that yield the same sort string, such as "" for types
        /// without a sort interface, keep their key order.
        /// </summary>
        public List<T> GetListBySortId()
        {
            return Dictionary.Values.OrderBy(GetSortIndex).ToList().ToList();
        }

        /// <summary>
        /// IAvaSortOrder is tested first, so an item implementing both interfaces sorts by
        /// AlternativeSortOrder.
        /// </summary>
        private string GetSortIndex(T t)
        {
            if (t == null || Count == 0)
                return "";
            if (t is IAvaSortOrder sot)
                return sot.AlternativeSortOrder;
            if (t is IAvaSortOrderManagement som)
                return GetIAvaSortOrderManagementIndex(som.Id, som.LineExtender);
            return "";
        }

        /// <summary>
        /// Returns the smallest Id not below start that no item uses: Ids 1, 2, 4 with start 1 give
        /// 3. Returns start on an empty collection, and 0 when some item lacks
        /// IAvaSortOrderManagement or every number below 9000000 is taken.
        /// </summary>
        public virtual int GetNextFreeNumber(int start = 1)
        {
            if (Count == 0)
                return start;
            if (this.All(k => k is IAvaSortOrderManagement))
            {
                var uLst = this.Select(k => ((IAvaSortOrderManagement)k).Id).ToList();
                for (var i = start; i < 9000000; i++)
                {
                    if (!uLst.Contains(i))
                        return i;
                }
            }
            return 0;
        }

        #region IAVASortOrderManagement 
        /// <summary>
        /// Builds a fixed-width sort key: Id padded to eight digits, followed by LineExtender
        /// padded to six digits only when nonzero. Id 12 gives "00000012" and Id 12 with extender 3
        /// gives "00000012000003"; the shorter string sorts first, so extended lines fall after
        /// their base Id and before "00000013".
        /// </summary>
        public static string GetIAvaSortOrderManagementIndex(int id, int ext)
        {
            return id.ToString("00000000") + (ext != 0 ? ext.ToString("000000") : "");
        }

        /// <summary>
        /// Collects the sort keys of items sharing som's Id and returns the lowest extender from 1
        /// whose key is unused: Id 5 with extenders 0 and 1 present gives 2. Returns 0 if none
        /// below 90000 is free. Every item must implement IAvaSortOrderManagement, or the cast in
        /// the filter throws.
        /// </summary>
        private int GetNextFreeLineExtender(IAvaSortOrderManagement som)
        {
            var uLst = this.Where(s => ((IAvaSortOrderManagement)s).Id == som.Id)
                .Select(k => GetIAvaSortOrderManagementIndex(((IAvaSortOrderManagement)k).Id, ((IAvaSortOrderManagement)k).LineExtender)).ToList();
            for (var i = 1; i < 90000; i++)
            {
                if (!uLst.Contains(GetIAvaSortOrderManagementIndex(som.Id, i)))
                    return i;
            }
            return 0;
        }

        /// <summary>
        /// Renumbers to Ids 1 to Count in current sort order and clears every LineExtender, so
        /// lines inserted with extenders become plain consecutive numbers; UpdateIndex then rekeys
        /// the dictionary by each item's Index. Does nothing unless every item implements
        /// IAvaSortOrderManagement.
        /// </summary>
        public virtual void ReNumberList()
        {
            if (Count == 0)
                return;
            if (this.All(k => k is IAvaSortOrderManagement))
            {
                var i = 1;
                foreach (IAvaSortOrderManagement avaSortOrder in GetListBySortId())
                {
                    avaSortOrder.Id = i;
                    avaSortOrder.LineExtender = 0;
                    i++;
                }
                UpdateIndex();
            }
        }

        /// <summary>
        /// Wraps the single item in a one-element list for the list overload.
        /// </summary>
        public virtual T InsertLine(T item, int place, bool reorder = true) => InsertLine([item], place);

        public T InsertLine(List<T> items, int place, bool reorder = true)
        {
            foreach (IAvaSortOrderManagement item in items)
            {
                item.Id = place;
                item.LineExtender = GetNextFreeLineExtender(item);
                Add((T)item);
            }

            if (reorder)
                ReNumberList();
            return items.LastOrDefault();
        }

        /// <summary>
        /// Walks the items in sort order, giving every item that is neither target nor in
        /// affectedItems the next consecutive Id. On reaching target, the affected items are placed
        /// after it when direction &gt; 0 and before it otherwise, in affectedItems' key order.
        /// With A1 B2 C3 D4, affected {D} and target B, direction 1 gives A1 B2 D3 C4 and direction
        /// -1 gives A1 D2 B3 C4. Affected items are placed only when target is met in the walk.
        /// </summary>
        public void MoveCopy(AvaCollection<T> affectedItems, T target, int direction)
        {
            var newDic = GetCollectionConstructor();
            var iasH = (IAvaSortOrderManagement)target;
            var nextId = 1;
            foreach (var o in GetListBySortId())
            {
                var iasU = (IAvaSortOrderManagement)o;
                // ContainsValue matches by value, so affected items are skipped where they stood
                // and added once, next to target.
                if (!affectedItems.ContainsValue(o) && iasU != iasH)
                {
                    iasU.Id = nextId;
                    newDic.Add(o);
                    nextId++;
                }
                if (iasU != iasH)
                    continue;
                if (direction > 0)
                {
                    iasH.Id = nextId;
                    newDic.Add(target);
                    nextId++;
                }

                var saveAffected = false;
                foreach (IAvaSortOrderManagement com in affectedItems)
                {
                    com.Id = nextId;
                    newDic.Add((T)com);
                    nextId++;
                    saveAffected = true;
                }
                // The affected items' Ids changed, so affectedItems is rekeyed to keep its own
                // keys consistent.
                if (saveAffected)
                    affectedItems.UpdateIndex();

                if (direction > 0)
                    continue;
                iasH.Id = nextId;
                newDic.Add(target);
                nextId++;
            }

            // Rekeys once all Ids are final, then this collection takes over the new dictionary.
            newDic.UpdateIndex();
            Dictionary = newDic.Dictionary;
        }

        /// <summary>
        /// Id of the last item in sort order, or 0 when the collection is empty or some item lacks
        /// IAvaSortOrderManagement.
        /// </summary>
        public int GetLastSortId()
        {
            return this.All(k => k is IAvaSortOrderManagement) && Count != 0
                ? ((IAvaSortOrderManagement)GetListBySortId().Last()).Id
                : 0;
        }
        #endregion IAVASortOrderManagement
    }

    #endregion

    #region DateTime

    /// <summary>
    /// IsSet marks whether Date holds a real value; unset instances format as empty strings, and
    /// ToDateTime gives DateTime.Now for them.
    /// </summary>
    [System.Serializable]
    public class AvaDateTime
    {
        public enum DateComparison
        {
            DateTime,Days, Months, Years
        }

        private readonly bool _isOnlyDate;
        protected DateTime Date;
        protected bool IsSet;

        #region Private Functions
        private DateTime SetDate(int year, int month, int day)
        {
            // The string is read with a fixed format and the invariant culture. On failure
            // the value is marked unset and the current time is returned.
            if (!DateTime.TryParseExact($"{day:00}.{month:00}.{year:0000}", "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d))
            {
                IsSet = false;
                return DateTime.Now;
            }
            IsSet = true;
            return d;
        }

        #endregion

        #region Public Properties
        
        #region Anteile

        public int Year => Date.Year;

        public int Month => Date.Month;

        public int Day => Date.Day;

        public int Hour => Date.Hour;

        public int Minute => Date.Minute;

        public int Second => Date.Second;

        #endregion

        /// <summary>
        /// The getter's invariant-culture ToString yields the pattern MM/dd/yyyy HH:mm:ss, which
        /// the setter parses exactly, so stored values round-trip. An empty or unparsable value
        /// leaves the instance unset, and after a parse failure Date keeps its previous value.
        /// </summary>
        public string StoreString
        {
            get => IsSet ? Date.ToString(CultureInfo.InvariantCulture) : "";
            set
            {
                IsSet = false;
                try
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        Date = DateTime.ParseExact(value, "MM/dd/yyyy HH:mm:ss",
                            CultureInfo.InvariantCulture);
                        IsSet = true;
                    }
                }
                // ReSharper disable once EmptyGeneralCatchClause
                catch(Exception)
                {
                }
            }
        }
        #endregion

        #region Public Functions

        #region Constructors
        /// <summary>
        /// Unset, with Date at the current time.
        /// </summary>
        public AvaDateTime() : this(false)
        {
        }

        /// <param name="isCurrentTime">true: the date is set, to now; false: no date set yet.</param>
        public AvaDateTime(bool isCurrentTime)
        {
            _isOnlyDate = true;
            IsSet = isCurrentTime;
            Date = DateTime.Now;
        }
        
        /// <summary>
        /// Any zero part leaves the instance unset with Date at its default. A combination DateTime
        /// rejects, such as day 31 in a 30-day month, is caught and also leaves it unset.
        /// </summary>
        public AvaDateTime(int year, int month, int day, int hour = 0, int minute = 0, int second = 0)
        {
            if (year == 0 || month == 0 || day == 0)
            {
                IsSet = false;
                return;
            }
            if(hour != 0 || minute != 0 || second != 0)
                _isOnlyDate = false;
            try
            {
                Date = new DateTime(year, month, day, hour, minute, second);
                IsSet = true;
            }
            catch
            {
                IsSet = false;
            }
        }

        /// <summary>
        /// Without time, hour, minute and second become zero, so the stored value is midnight of
        /// dt's day.
        /// </summary>
        public AvaDateTime(DateTime dt, bool time = false) : this(dt.Year, dt.Month, dt.Day, time? dt.Hour : 0, time ? dt.Minute : 0, time ? dt.Second : 0)
        {
        }

        /// <summary>
        /// Starts unset; SetDate sets Date and IsSet only when all three strings parse as integers.
        /// </summary>
        public AvaDateTime(string year, string month, string day) : this()
        {
            if (int.TryParse(year, out var y) && int.TryParse(month, out var m) && int.TryParse(day, out var d))
            {
                Date = SetDate(y, m, d);
            }           
        }

        /// <summary>
        /// A null source leaves this instance unset with a default Date.
        /// </summary>
        public AvaDateTime(AvaDateTime adt)
        {
            if (adt == null)
                return;
            _isOnlyDate = adt._isOnlyDate;
            IsSet = adt.IsSet;
            Date = adt.Date;
        }

        /// <summary>
        /// Characters other than digits, '.', '/', ':' and space are stripped first; the rest must
        /// match MM/dd/yyyy HH:mm:ss or dd.MM.yyyy exactly, or the instance stays unset.
        /// </summary>
        public AvaDateTime(string datestring)
        {
            try
            {
                if (string.IsNullOrEmpty(datestring))
                {
                    IsSet = false;
                }
                else
                {
                    datestring = SanitizeDateString(datestring);
                    var formats = new[] { "MM/dd/yyyy HH:mm:ss", "dd.MM.yyyy" };
                    Date = DateTime.ParseExact(datestring, formats, CultureInfo.InvariantCulture, DateTimeStyles.None);
                    IsSet = true;
                }
            }
            catch
            {
                IsSet = false;
            }
        }

        #endregion

        #region IsVaild
        public virtual bool IsValid() => IsSet;

        public void SetInvalid() => IsSet = false;

        public static bool IsValid(AvaDateTime adt)
        {
            return adt != null && adt.IsValid();
        }
        #endregion

        #region IsEqual 

        /// <summary>
        /// Two nulls are equal and one null is not; otherwise the comparison is at day precision.
        /// </summary>
        public static bool IsEqual(AvaDateTime adt1, AvaDateTime adt2)
        {
            if (adt1 is null && adt2 is null)
                return true;
            if (adt1 is null || adt2 is null)
                return false;
            return adt1.IsEqual(adt2);
        }

        /// <summary>
        /// An unset instance equals adt only if adt is unset too. When set, checkTime compares the
        /// current-culture date plus short time, so seconds are ignored; otherwise the yyyyMMdd
        /// strings are compared. adt must not be null.
        /// </summary>
        public bool IsEqual(AvaDateTime adt, bool checkTime = false)
        {
            if (!IsValid())
                return IsValid() == adt.IsValid();
            return checkTime ? IsValid() == adt.IsValid() && ToDateTimeString() == adt.ToDateTimeString()
                       : IsValid() == adt.IsValid() && ToDateString8() == adt.ToDateString8();
        }

        #endregion

        #region Date Calculation

        /// <summary>
        /// Counts the end day inclusively by adding one day, so start and end at midnight of the
        /// same day give one day. Returns zero if either is unset or start is after end.
        /// </summary>
        public static TimeSpan GetDuration(AvaDateTime startDate, AvaDateTime endDate)
        {
            if (startDate.IsValid() && endDate.IsValid() && startDate.ToDateTime() <= endDate.ToDateTime())
            {
                return endDate.ToDateTime().AddDays(1) - startDate.ToDateTime();
            }
            return new TimeSpan(0);
        }

        #endregion

        #region Conversions

        /// <summary>
        /// Null or empty input is returned unchanged.
        /// </summary>
        public static string SanitizeDateString(string dateString)
        {
            if (string.IsNullOrEmpty(dateString))
                return dateString;
            return Regex.Replace(dateString, "[^0-9./: ]", string.Empty);
        }

        public override string ToString()
        {
            return IsSet ? Date.ToString(CultureInfo.InvariantCulture) : "";
        }

        public string ToShortDateString()
        {
            return !IsSet ? "" : Date.ToShortDateString();
        }

        public string ToDateTimeString()
        {
            return !IsSet ? "" : $"{Date:d} {Date:t}";
        }

        /// <summary>
        /// Year and month only; with seperator "-" the result has the form yyyy-MM.
        /// </summary>
        public string ToDateString6(string seperator = "")
        {
            return !IsSet ? "" : $"{Date.Year:0000}{seperator}{Date.Month:00}";
        }

        public string ToDateString8()
        {
            return !IsSet ? "" : $"{Date.Year:0000}{Date.Month:00}{Date.Day:00}";
        }

        public DateTime ToDateTime()
        {
            return IsSet ? Date : DateTime.Now;
        }
        #endregion

        #region Operators
        /// <summary>
        /// When both are set, compares at the chosen precision; Months treats any two days of one
        /// month as equal. Both unset gives 0, and if only one is set the result is 1 whichever
        /// side it is. The default branch asserts in debug builds and, since both are set, returns
        /// 1.
        /// </summary>
        public int CompareTo(AvaDateTime adate, DateComparison dateComp)
        {
            if (IsSet && adate.IsSet)
            {
                switch (dateComp)
                {
                    case DateComparison.DateTime:
                        return DateTime.Compare(ToDateTime(), adate.ToDateTime());
                    case DateComparison.Days:
                        return DateTime.Compare(new DateTime(Year, Month, Day), new DateTime(adate.Year, adate.Month, adate.Day));
                    case DateComparison.Months:
                        return DateTime.Compare(new DateTime(Year, Month, 1), new DateTime(adate.Year, adate.Month, 1));
                    case DateComparison.Years:
                        return DateTime.Compare(new DateTime(Year, 1, 1), new DateTime(adate.Year, 1, 1));
                    default:
                        Debug.Assert(false);
                        break;
                }
            }
            return !IsSet && !adate.IsSet ? 0 : 1;
        }
        #endregion

        #region Anteile

        /// <summary>
        /// Weeks start on Monday and week 1 is the first with at least four days in the year; an
        /// unset instance uses the current date.
        /// </summary>
        public int GetWeek()
        {
            Calendar cal = new GregorianCalendar();
            return cal.GetWeekOfYear(this.ToDateTime(), CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        public AvaDateTime LastDayInYear()
        {
            return new AvaDateTime(Year, 12, 31, 0, 0, 0);
        }

        public AvaDateTime LastDayInMonth()
        {
            return new AvaDateTime(Year, Month, DateTime.DaysInMonth(Year, Month), 0, 0, 0);
        }

        /// <summary>
        /// Sunday counts as 7, so a Wednesday (3) moves forward 4 days to Sunday and a Sunday
        /// stays. The result is date-only, and an unset instance works from today.
        /// </summary>
        public AvaDateTime LastDayInWeek()
        {
            var date = ToDateTime();
            int dayOfWeek = date.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)date.DayOfWeek;
            return new AvaDateTime(date.AddDays(7 - dayOfWeek), false);
        }
        #endregion
        /// <summary>
        /// Keeps the calendar day, drops its time, then adds time's hour, minute and second; IsSet
        /// is left as it was.
        /// </summary>
        public void SetTime(AvaDateTime time)
        {
            Date = new DateTime(Date.Year, Date.Month, Date.Day);
            Date = Date.AddHours(time.Hour);
            Date = Date.AddMinutes(time.Minute);
            Date = Date.AddSeconds(time.Second);
        }

        #endregion
    }

    [System.Serializable]
    public class AvaDateTimeDateView : AvaDateTime
    {
        public AvaDateTimeDateView()
        {
        }

        public AvaDateTimeDateView(AvaDateTime adt) : base(adt)
        {
        }

        /// <summary>
        /// DateTime's default value, year 1 January 1 at midnight, counts as no date, so it formats
        /// as empty.
        /// </summary>
        public AvaDateTimeDateView(DateTime dt) : base(dt, false)
        {
            if (dt == new DateTime(1, 1, 1))
                SetInvalid();
        }

        public override string ToString()
        {           
            return !this.IsValid() ? "" : ToShortDateString();
        }       
    }
    #endregion

    #region EnumType

    /// <summary>
    /// Subclasses expose a fixed set of instances through AllTypes. Lookups scan that list and
    /// return the matching instance, or the given default with found set to false. Equals and ==
    /// treat two instances as equal when they share runtime type and Name.
    /// </summary>
    [System.Serializable]
    public abstract class AvaEnumType
    {
        public abstract List<AvaEnumType> AllTypes { get; }

        public string Name { get; }
        public string ShortDisplay { get; }
        public string FullDisplay { get; }

        protected AvaEnumType(){}
        protected AvaEnumType(string name, string fullDisplay, string shortDisplay)
        {
            Name = name;
            FullDisplay = fullDisplay;
            ShortDisplay = shortDisplay;
        }

        public static List<AvaEnumType> GetAllTypes(AvaEnumType t)
        {
            return t.AllTypes;
        }

        /// <summary>
        /// With ignoreCasing, names match case-insensitively in the current culture; an exact match
        /// is accepted either way because || binds after &amp;&amp;. The first match in AllTypes
        /// wins.
        /// </summary>
        public static AvaEnumType InitFromName(AvaEnumType defaultObj, string name, out bool found, bool ignoreCasing = false)
        {
            found = false;
            foreach (var o in defaultObj.AllTypes)
            {
                if (ignoreCasing && string.Equals(o.Name, name, StringComparison.CurrentCultureIgnoreCase) || o.Name == name)
                {
                    found = true;
                    return o;
                }
            }
            return defaultObj;
        }

        /// <summary>
        /// Exact, case-sensitive comparison; the first entry in AllTypes with this FullDisplay
        /// wins.
        /// </summary>
        public static AvaEnumType InitFromFullDisplay(AvaEnumType defaultObj, string fullDisplay, out bool found)
        {
            found = false;
            foreach (var o in defaultObj.AllTypes)
            {
                if (o.FullDisplay == fullDisplay)
                {
                    found = true;
                    return o;
                }
            }
            return defaultObj;
        }

        /// <summary>The entry of this type named <paramref name="name"/>, else this one.</summary>
        public AvaEnumType InitFromName(string name, out bool found, bool ignoreCasing = false) => InitFromName(this, name, out found, ignoreCasing);

        /// <summary>The entry of this type with the short display, else this one.</summary>
        public AvaEnumType InitFromShortDisplay(string shortDisplay, out bool found) => InitFromShortDisplay(this, shortDisplay, out found);

        /// <summary>
        /// Exact, case-sensitive comparison; the first entry in AllTypes with this ShortDisplay
        /// wins.
        /// </summary>
        public static AvaEnumType InitFromShortDisplay(AvaEnumType defaultObj, string shortDisplay, out bool found)
        {
            found = false;
            foreach (var o in defaultObj.AllTypes)
            {
                if (o.ShortDisplay == shortDisplay)
                {
                    found = true;
                    return o;
                }
            }
            return defaultObj;
        }

        private bool Equals(AvaEnumType other)
        {
            return Name == other.Name;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((AvaEnumType)obj);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Name, FullDisplay, ShortDisplay);
        }

        #region Operators

        /// <summary>
        /// Two nulls are equal and one null is not; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(AvaEnumType aet1, AvaEnumType aet2)
        {
            if (aet1 is null)
                return aet2 is null;
            if (aet2 is null)
                return false;
            return aet1.Equals(aet2);
        }

        public static bool operator !=(AvaEnumType aet1, AvaEnumType aet2)
        {
            return !(aet1 == aet2);
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
    #endregion

    #region Skonto
    /// <summary>
    /// ToString prints Value with a % sign, and IsExisting is true only for a positive Value. For
    /// Value 2 and 10 days the text is "Skonto 2.00% 10 Tage", with the current culture's decimal
    /// separator, and the days part is left out when Zahlungsziel is 0.
    /// </summary>
    [System.Serializable]
    public class Skonto
    {
        #region Public Properties
        public decimal Value;
        public int Zahlungsziel; //in Tagen
        public bool IsExisting => Value > decimal.Zero;
        #endregion

        #region Public Functions

        public Skonto()
        {
            Zahlungsziel = 0;
        }

        public Skonto(Skonto s)
        {
            Update(s);
        }

        public void Update(Skonto s)
        {
            Value = s.Value;
            Zahlungsziel = s.Zahlungsziel;
        }

        public bool IsEqual(Skonto s)
        {
            return Value == s.Value && Zahlungsziel == s.Zahlungsziel;
        }

        public override string ToString()
        {
            return $"Skonto {Value:F2}%{(Zahlungsziel != 0 ? $" {Zahlungsziel} Tage" : "")}";
        }

        #endregion
    }

    /// <summary>
    /// New instances default to 14 payment days and SkontoReference.Rechnungsbetrag.
    /// </summary>
    [System.Serializable]
    public class SkontoAbre : Skonto
    {
        #region Public Properties
        public bool SkontoActive;
        public string Text;
        public SkontoReference SkontoRef;
        #endregion

        #region Public Functions
        public SkontoAbre()
        {
            Zahlungsziel = 14;
            SkontoRef = SkontoReference.Rechnungsbetrag;
        }

        /// <summary>
        /// Text starts as the source's formatted text, and SkontoActive stays false until set.
        /// </summary>
        public SkontoAbre(Skonto s) : base(s)
        {
            Text = s.ToString();
        }
        public SkontoAbre(SkontoAbre s)
        {
            Update(s);
        }

        public void Update(SkontoAbre s)
        {
            base.Update(s);
            SkontoActive = s.SkontoActive;
            Text = s.Text;
            Zahlungsziel = s.Zahlungsziel;
            SkontoRef = s.SkontoRef;
        }

        /// <summary>
        /// Value and Zahlungsziel are compared in base.IsEqual.
        /// </summary>
        public bool IsEqual(SkontoAbre s)
        {
            return base.IsEqual(s) &&
                   SkontoActive == s.SkontoActive &&
                   Text == s.Text &&
                   SkontoRef == s.SkontoRef;
        }

        /// <summary>
        /// Inactive gives an empty string; active gives Text, or the base formatting when Text is
        /// empty.
        /// </summary>
        public override string ToString()
        {
            if (!SkontoActive)
                return "";
            return string.IsNullOrEmpty(Text) ? "" + base.ToString() : "" + Text;
        }
        #endregion
    }
    #endregion
}
