/*
 * Represents one calendar month as Year/Month plus an IsSet flag, parsed from "YYYY-MM" or
 * "YYYYMM" text and formatted back the same ways; an unset period formats as "". Index is the
 * "YYYY-MM" text, and the collection uses it as its lookup key. The collection can sync itself
 * against an edited collection, reusing existing objects and following an old-to-new key map. It
 * can also produce every month between two periods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.DataTypes.Abre
{
    [Serializable]
    public class LeistungsZeitraum : IPriceGroup, IManageableAvaCollectionItem
    {
        /// <summary>
        /// Year and Month are fields so they can be passed as out arguments to
        /// SetYearMonthFromString.
        /// </summary>
        public int Year;
        public int Month;
        public bool IsSet;

        public string ManagerUiKeyCol
        {
            get => Index;
            // An unparseable key sets Year and Month to 0 and IsSet to false, because the parser
            // zeroes its outputs before trying.
            set { IsSet = SetYearMonthFromString(value, out Year, out Month); }
        }
        public string ManagerUiDataCol { get; set; } = null;

        public int Id { get; set; }

        public int LineExtender { get; set; }

        public LeistungsZeitraum() : this(DateTime.Now.Year, DateTime.Now.Month) { }

        public LeistungsZeitraum(LeistungsZeitraum amy)
            :
            this((int)amy.Year, (int)amy.Month)
        { }

        public LeistungsZeitraum(int year, int month)
        {
            // In Update, an invalid pair such as month 13 makes the DateTime constructor throw.
            // The catch sets IsSet false and leaves Year and Month unchanged, which is 0/0 when
            // called from a constructor.
            Update(year, month);
        }

        public void Update(int year, int month)
        {
            try
            {
                DateTime timeStamp = new DateTime(year, month, day: 1);
                Year = timeStamp.Year;
                Month = timeStamp.Month;
                IsSet = true;
            }
            catch
            {
                IsSet = false;
            }
        }

        public LeistungsZeitraum(string dateString)
        {
            // Null or "" leaves Year and Month at 0 with IsSet false.
            IsSet = string.IsNullOrEmpty(dateString)
                ? false
                : SetYearMonthFromString(dateString, out Year, out Month);
        }

        private static bool SetYearMonthFromString(string dateString, out int year, out int month)
        {
            year = 0; month = 0;
            try
            {
                // The dashed form reads characters 0–3 and 5–6, so "2024-03" and "2024-03-15" both
                // give 2024/3; anything after the month is ignored.
                if (dateString.Length >= 7 && dateString[4] == '-')
                {
                    DateTime dt = new DateTime(int.Parse(dateString.Substring(0, 4)), int.Parse(dateString.Substring(5, 2)), 1);
                    year = dt.Year;
                    month = dt.Month;
                    return true;
                }
                else if (dateString.Length >= 6 && !dateString.Equals("000000"))
                {
                    // The compact form reads characters 0–3 and 4–5, so "202403" gives 2024/3.
                    // Non-digits or month 00 throw and end in the catch with false, keeping the
                    // zeroed outputs.
                    DateTime dt = new DateTime(int.Parse(dateString.Substring(0, 4)), int.Parse(dateString.Substring(4, 2)), 1);
                    year = dt.Year;
                    month = dt.Month;
                    return true;
                }
            }
            catch { }
            return false;
        }

        public override string ToString()
        {
            if (!IsSet)
            {
                return "";
            }
            // For example 2024/3 gives "2024-03"; this string is also Index and GetIndex.
            return $"{Year:0000}-{Month:00}";
        }

        public string GetIndex()
        {
            return ToString();
        }

        public string GetDate6()
        {
            if (!IsSet)
            {
                return "";
            }
            return $"{Year:0000}{Month:00}";
        }

        public string GetDate8()
        {
            if (!IsSet)
            {
                return "";
            }
            // Same as GetDate6 with day "01" appended, e.g. "20240301".
            return $"{Year:0000}{Month:00}01";
        }

        public Tuple<int, int> GetYearMonth()
        {
            return new Tuple<int, int>(Year, Month);
        }

        public string GetBezeichnung()
        {
            return ToString();
        }

        public int CompareTo(IPriceGroup priceGroup)
        {
            // A non-LeistungsZeitraum compares as equal (0). An unset period with Year 0 makes the
            // DateTime constructor throw, so both sides must hold a valid month.
            if (priceGroup is not LeistungsZeitraum lz)
            {
                return 0;
            }
            DateTime thisMonth = new DateTime(Year, Month, day: 1);
            DateTime otherMonth = new DateTime(lz.Year, lz.Month, day: 1);
            return thisMonth.CompareTo(otherMonth);
        }

        public DateTime ToDateTime()
        {
            return new DateTime(Year, Month, day: 1);
        }

        public string Index => ToString();

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not LeistungsZeitraum lz)
            {
                return false;
            }
            // Only Year and Month are compared; IsSet is ignored.
            return lz.Year == Year && lz.Month == Month;
        }

        public bool LzIsBefore(string yearMonth)
        {
            DateTime thisMonth = new DateTime(Year, Month, 1);
            // The text goes through the same parser; unparseable input yields 0/0, and the
            // DateTime constructor below then throws.
            SetYearMonthFromString(yearMonth, out int year, out int month);
            DateTime otherMonth = new DateTime(year, month, 1);
            return thisMonth < otherMonth;
        }

        public AvaDateTime GetStartDate()
        {
            return new AvaDateTime(new DateTime(Year, Month, 1), false);
        }
    }

    public class LeistungsZeitraumCollection : AvaCollection<LeistungsZeitraum>
    {
        public LeistungsZeitraumCollection()
            : base(true)
        { }

        public LeistungsZeitraumCollection(LeistungsZeitraumCollection lzCol)
            : base(lzCol)
        { }

        protected override AvaCollection<LeistungsZeitraum> GetCollectionConstructor()
        {
            return new LeistungsZeitraumCollection();
        }

        protected override LeistungsZeitraum Copy(LeistungsZeitraum item)
        {
            return new LeistungsZeitraum(item);
        }

        /// <summary>
        /// Each incoming item is matched to an existing one by its index, or by the old key that
        /// oldToNewMap maps to that index. A match is updated in place, keeping its object
        /// identity; otherwise the incoming object itself is added. Example: this holds 2024-01 and
        /// 2024-02, updatedCol holds 2024-03, and the map is {"2024-02":"2024-03"}. The 2024-02
        /// object becomes 2024-03, and 2024-01 is removed.
        /// </summary>
        public void UpdateLzData(LeistungsZeitraumCollection updatedCol, Dictionary<string, string> oldToNewMap)
        {
            List<LeistungsZeitraum> updatedItems = new List<LeistungsZeitraum>();

            foreach (LeistungsZeitraum lz in updatedCol)
            {
                string key = lz.Index;

                // Check if the new index substitutes an old one
                if (oldToNewMap != null)
                {
                    // If several old keys map to the same new index, the first one the dictionary
                    // enumerates wins.
                    string keyToOld = oldToNewMap.Where(m => m.Value == lz.Index).Select(m => m.Key).FirstOrDefault();
                    if (keyToOld != null)
                    {
                        key = keyToOld;
                    }
                }

                if (Contains(key))
                {
                    this[key].Update(lz.Year, lz.Month);
                    updatedItems.Add(this[key]);
                }
                else
                {
                    Add(lz);
                    updatedItems.Add(lz);
                }
            }

            // Iterating a ToList snapshot lets Remove run without changing the sequence being
            // enumerated. List.Contains relies on Equals, which this class does not override, so a
            // match means the same object.
            foreach (LeistungsZeitraum lz in this.ToList())
            {
                if (!updatedItems.Contains(lz))
                {
                    Remove(lz);
                }
            }
        }

        /// <summary>
        /// LzEnd is included
        /// </summary>
        public static LeistungsZeitraumCollection GetLzFromTimeSpan(LeistungsZeitraum preisbasis, LeistungsZeitraum lzEnd)
        {
            // Returns an empty collection when preisbasis is after lzEnd. From 2024-11 to 2025-02
            // it yields four months, and AddMonths carries the year across the boundary.
            LeistungsZeitraumCollection coll = new LeistungsZeitraumCollection();
            AvaDateTime start = new AvaDateTime(preisbasis.Year, preisbasis.Month, 1);

            var lz = new LeistungsZeitraum(start.Year, start.Month);
            while (lz.ToDateTime() <= lzEnd.ToDateTime())
            {
                coll.Add(lz);
                start = new AvaDateTime(start.ToDateTime().AddMonths(1), false);
                lz = new LeistungsZeitraum(start.Year, start.Month);
            }
            return coll;
        }
    }
}
