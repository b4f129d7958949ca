/*
 * Manages price index series made of monthly values keyed by zero-padded yyyyMM strings, and
 * computes factors that link values across index base years. BkIndex is both an item of
 * BkIndexCollection, keyed by its name's short string, and a collection of BkIndexItem months.
 * BkIndexCollection adds a year-month range and can list columns, merge imported series and drop
 * empty months. BkIndexItemChained.Auswerten copies a series into chained items whose Parent
 * points to a month of an earlier base year. The Calc methods and GetVerkettungsfaktor walk back
 * through base years, while GetCurrentMultiplier follows the Parent links. BkIndexName builds the
 * key and display strings, and BkiVerkettungsfaktor stores one factor per base/target year pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;

namespace LanbeVio.DataTypes.Preis
{
    /// <summary>
    /// One index series: it is an item of BkIndexCollection under its Index key and a collection of
    /// monthly BkIndexItem values keyed by yyyyMM.
    /// </summary>
    public class BkIndex : AvaCollection<BkIndexItem>, IAvaCollectionItem
    {
        public bool IsActive = true;
        public BkIndexName Name = new();
        public LargeString Notiz;
        /// <summary>
        /// Stored factors per base/target year pair; CopyProperties deep-copies them and IsEqual
        /// compares them.
        /// </summary>
        public BkiVerkettungsfaktorCollection PredefinedVerkettungsfaktorCol = [];

        public BkIndex() : base(true)
        {
        }

        /// <summary>
        /// Key used by BkIndexCollection lookups and Merge; it comes from the short name parts, so
        /// two series with equal short parts get the same key.
        /// </summary>
        public string Index => Name.GetShortString();

        public string ShortName => Name.GetShortString();

        /// <summary>
        /// Each subclass overrides this to return a new instance of its own type, as BkIndexImport
        /// does.
        /// </summary>
        protected override AvaCollection<BkIndexItem> GetCollectionConstructor()
        {
            return new BkIndex();
        }

        /// <summary>
        /// Copies the series' own fields onto a copy. Name, Notiz and the factor collection get
        /// fresh copies rather than shared references, and a target that is not a BkIndex is left
        /// untouched.
        /// </summary>
        protected override void CopyProperties(AvaCollection<BkIndexItem> target)
        {
            if (target is not BkIndex bki)
            {
                return;
            }

            bki.IsActive = IsActive;
            bki.Name = new BkIndexName(Name);
            bki.Notiz = LargeString.Copy(Notiz);
            bki.PredefinedVerkettungsfaktorCol = (BkiVerkettungsfaktorCollection)PredefinedVerkettungsfaktorCol.ItemCopy();
        }

        /// <summary>
        /// Delegates to the virtual BkIndexItem.Copy for each month.
        /// </summary>
        protected override BkIndexItem Copy(BkIndexItem item)
        {
            return item.Copy();
        }

        /// <summary>
        /// Two series match only when name, active flag, note (compared culture-aware), stored
        /// factors and all month items agree; anything that is not a BkIndex is unequal. The final
        /// cast makes the call use the AvaCollection item-by-item comparison instead of this
        /// overload.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not BkIndex bki)
            {
                return false;
            }

            return Name.IsEqual(bki.Name)
                   && IsActive == bki.IsActive
                   && LargeString.IsEqual(Notiz, bki.Notiz, StringComparison.CurrentCulture)
                   && PredefinedVerkettungsfaktorCol.IsEqual(bki.PredefinedVerkettungsfaktorCol)
                   && ((AvaCollection<BkIndexItem>)this).IsEqual(bki);
        }

        /// <summary>
        /// True when every month has Value 0. A series with no months also counts as empty, because
        /// All returns true on an empty sequence.
        /// </summary>
        public bool IsEmpty()
        {
            return this.All(x => x.Value == 0);
        }

        /// <summary>
        /// Only the short name parts are checked, as in BkIndexName.IsEmpty.
        /// </summary>
        public bool IsKenndatenEmpty()
        {
            return Name.IsEmpty();
        }
    }

    public class BkIndexCollection : AvaCollection<BkIndex>
    {
        public AvaDateTime LastWriteDateFile;
        /// <summary>
        /// The default range runs from the current month of the previous year to the current month,
        /// taken when the collection is constructed.
        /// </summary>
        public LeistungsZeitraum YearMonthFrom = new(DateTime.Now.Year - 1, DateTime.Now.Month);
        public LeistungsZeitraum YearMonthTo = new(DateTime.Now.Year, DateTime.Now.Month);

        public BkIndexCollection() : base(true)
        {
        }

        protected override AvaCollection<BkIndex> GetCollectionConstructor()
        {
            return new BkIndexCollection();
        }

        protected override BkIndex Copy(BkIndex item)
        {
            return (BkIndex)item.ItemCopy();
        }

        /// <summary>
        /// Copies the range by value and the write date into a new AvaDateTime, keeping a null
        /// write date null; a target of another type gets nothing.
        /// </summary>
        protected override void CopyProperties(AvaCollection<BkIndex> target)
        {
            if (target is BkIndexCollection bkiCol)
            {
                bkiCol.YearMonthFrom = new LeistungsZeitraum(YearMonthFrom.Year, YearMonthFrom.Month);
                bkiCol.YearMonthTo = new LeistungsZeitraum(YearMonthTo.Year, YearMonthTo.Month);
                bkiCol.LastWriteDateFile = LastWriteDateFile == null ? null : new AvaDateTime(LastWriteDateFile);
            }
        }

        /// <summary>
        /// Collects the distinct yyyyMM strings of all months across every series in first-seen
        /// order, not sorted. The format matches BkIndexItem.Index, so each column string is also a
        /// month key.
        /// </summary>
        public List<string> GetColumns()
        {
            List<string> columns = [];

            foreach (BkIndex bii in this)
            {
                foreach (BkIndexItem item in bii)
                {
                    string yearMonthString = item.ToYearMonthString();
                    if (!columns.Contains(yearMonthString))
                    {
                        columns.Add(yearMonthString);
                    }
                }
            }

            return columns;
        }

        /// <summary>
        /// An imported series with a new Index is added as that same instance. For a series already
        /// present, each imported month is written in when overwriteExisting is set or the month is
        /// missing. Example: the existing series holds months M1 and the import holds M1 and M2;
        /// with overwriteExisting false only M2 is added, and with true both are set from the
        /// import.
        /// </summary>
        public void Merge(List<BkIndex> bkiColImport, bool overwriteExisting)
        {
            foreach (BkIndex bii in bkiColImport)
            {
                if (!Contains(bii.Index))
                {
                    Add(bii);
                    continue;
                }

                foreach (BkIndexItem item in bii.ToList())
                {
                    if (overwriteExisting || !this[bii.Index].Contains(item.Index))
                    {
                        this[bii.Index][item.Index] = item;
                    }
                }
            }
        }

        /// <summary>
        /// Drops months whose Value and PreisbasisYear are both 0, such as items built from an
        /// unparsable yyyyMM string. Each series is walked through a ToList snapshot, so removing
        /// items does not change the sequence being enumerated.
        /// </summary>
        public void RemoveEmptyValues()
        {
            foreach (BkIndex bii in this)
            {
                foreach (BkIndexItem item in bii.ToList())
                {
                    if (item.IsEmpty())
                    {
                        bii.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the From and To year and month to the base item comparison; LastWriteDateFile takes
        /// no part in it.
        /// </summary>
        public override bool IsEqual(AvaCollection<BkIndex> avaCol)
        {
            if (avaCol is not BkIndexCollection bkiCol)
            {
                return false;
            }

            return
                YearMonthFrom.Year == bkiCol.YearMonthFrom.Year
                && YearMonthFrom.Month == bkiCol.YearMonthFrom.Month
                && YearMonthTo.Year == bkiCol.YearMonthTo.Year
                && YearMonthTo.Month == bkiCol.YearMonthTo.Month
                && base.IsEqual(avaCol);
        }
    }

    public class BkIndexImport : BkIndex, IAvaSortOrder
    {
        public bool Aktiv;
        public int ImportId;
        public short ImportPreisbasis;

        public BkIndexImport()
        {
            Aktiv = false;
            ImportId = 0;
            ImportPreisbasis = 0;
            Name = new BkIndexName();
        }

        /// <summary>
        /// Copies the import fields and the name, then rebuilds Dictionary with a new BkIndexItem
        /// for each month, keyed by that item's own Index.
        /// </summary>
        public BkIndexImport(BkIndexImport bi)
        {
            Aktiv = bi.Aktiv;
            ImportId = bi.ImportId;
            ImportPreisbasis = bi.ImportPreisbasis;
            Name = new BkIndexName(bi.Name);
            Dictionary = [];
            foreach (KeyValuePair<string, BkIndexItem> kvp in bi.Dictionary)
            {
                BkIndexItem newBii = new(kvp.Value);
                Dictionary[newBii.Index] = newBii;
            }
        }

        protected override AvaCollection<BkIndexItem> GetCollectionConstructor()
        {
            return new BkIndexImport();
        }

        /// <summary>
        /// ImportId padded to four digits, e.g. 7 gives "0007", so sorting these strings follows
        /// the numeric id for ids up to 9999.
        /// </summary>
        public string AlternativeSortOrder => ImportId.ToString("0000");
    }

    /// <summary>
    /// A month item that can point through Parent to a month of an earlier base year; the static
    /// methods build such chains and compute linking factors from index series.
    /// </summary>
    public class BkIndexItemChained : BkIndexItem
    {
        /// <summary>
        /// Set only by Auswerten; it stays null for items of the first base year and where no
        /// linking month was found.
        /// </summary>
        public BkIndexItemChained Parent;

        /// <summary>
        /// Private, so chained items are created only inside this class, by Auswerten.
        /// </summary>
        private BkIndexItemChained(BkIndexItem bic) : base(bic)
        {
            Parent = null;
        }

        /// <summary>
        /// Builds a new BkIndex of chained copies in ascending base-year order. Each item whose
        /// base year differs from the first one gets as Parent the latest month (December down to
        /// February) of its own base year that was already added. Example: a month with base year
        /// 2020 finds 202012 from an earlier base, and that item becomes its Parent.
        /// </summary>
        public static BkIndex Auswerten(BkIndex bki)
        {
            BkIndex chainedIndex = new();
            int preisbasis = 0;
            // OrderBy is stable, so months sharing a base year keep their series order.
            IEnumerable<BkIndexItem> bkiSorted = bki.OrderBy(x => x.PreisbasisYear);
            foreach (BkIndexItem item in bkiSorted)
            {
                BkIndexItemChained newItem = new(item);
                // The first base year seen becomes the reference and is never updated, so every
                // later item with another base year searches for a link.
                if (preisbasis == 0)
                {
                    preisbasis = item.PreisbasisYear;
                }
                else if (preisbasis != item.PreisbasisYear)
                {
                    // Only items already added can be found, and because of the sort these have an
                    // equal or lower base year.
                    for (int index = 12; index > 1; index--)
                    {
                        string monthString = $"{item.PreisbasisYear:0000}{index:00}";
                        if (chainedIndex.Contains(monthString))
                        {
                            newItem.Parent = chainedIndex[monthString] as BkIndexItemChained;
                            break;
                        }
                    }
                }

                chainedIndex.Add(newItem);
            }

            return chainedIndex;
        }

        /// <summary>
        /// Returns null when the target year has no month in the chained series. Otherwise it
        /// multiplies the last available month value of each base year on the way back to baseYear.
        /// </summary>
        public static decimal? CalcVerkettungsfaktorLetzindex(BkIndex bki, int baseYear, int targetYear, AvaError ae)
        {
            BkIndex chainedIndex = Auswerten(bki);
            if (!HasLinkYearData(chainedIndex, targetYear))
            {
                return null;
            }

            return GetVerkettungsfaktorCore(chainedIndex, baseYear, targetYear, GetLastAvailableMonthValue, ae);
        }

        /// <summary>
        /// Same walk as CalcVerkettungsfaktorLetzindex, but each year contributes the average of
        /// its available months instead of its last month.
        /// </summary>
        public static decimal? CalcVerkettungsfaktorStatistikAustria(BkIndex bki, int baseYear, int targetYear, AvaError ae)
        {
            BkIndex chainedIndex = Auswerten(bki);
            if (!HasLinkYearData(chainedIndex, targetYear))
            {
                return null;
            }

            return GetVerkettungsfaktorCore(chainedIndex, baseYear, targetYear, GetAverageYearValue, ae);
        }

        /// <summary>
        /// Reads the base years of the two given months directly from bki by their yyyyMM keys,
        /// then walks between those years using each year's last available month value; Auswerten
        /// is not applied here.
        /// </summary>
        public static decimal GetVerkettungsfaktor(BkIndex bki, LeistungsZeitraum preisbasis, LeistungsZeitraum currentMonth, AvaError ae)
        {
            string indexPreisbasis = $"{preisbasis.Year:0000}{preisbasis.Month:00}";
            int referenceYearPreisbasis = bki[indexPreisbasis].PreisbasisYear;

            string indexAktuel = $"{currentMonth.Year:0000}{currentMonth.Month:00}";
            int currentReferenceYear = bki[indexAktuel].PreisbasisYear;

            return GetVerkettungsfaktorCore(bki, referenceYearPreisbasis, currentReferenceYear, GetLastAvailableMonthValue, ae);
        }

        /// <summary>
        /// Walks back from currentMonth to the nearest month present and collects values along its
        /// Parent chain. It rebases the last value to the price base month, multiplies everything
        /// and scales the increase by abminderung. Example: preisbasis in 2016, current item value
        /// 108 with base 2020 and Parent value 112 with base 2015 gives factors [108, 112]; a price
        /// base month value of 101.5 turns 112 into 110.34, so the product is 1.08 * 1.1034 * 100 ≈
        /// 119.17.
        /// </summary>
        public static decimal GetCurrentMultiplier(BkIndex bki,
                                                   decimal abminderung,
                                                   LeistungsZeitraum preisbasis,
                                                   LeistungsZeitraum currentMonth,
                                                   AvaError ae)
        {
            List<decimal> faktoren = [];

            DateTime targetDate = new(preisbasis.Year, preisbasis.Month, 1);
            DateTime currentDate = new(currentMonth.Year, currentMonth.Month, 1);
            // Items are read as BkIndexItemChained so that AddSubFactors can follow the Parent
            // links set by Auswerten. If no month between currentMonth and preisbasis exists,
            // faktoren stays empty and the result is 100.
            while (currentDate >= targetDate)
            {
                string index = $"{currentDate.Year:0000}{currentDate.Month:00}";
                if (bki.Contains(index))
                {
                    BkIndexItemChained bic = bki[index] as BkIndexItemChained;
                    AddSubFactors(faktoren, bic, targetDate, ae);
                    break;
                }
                currentDate = currentDate.AddMonths(-1);
            }

            if (faktoren.Count > 0)
            {
                // The divisor stays 100 when no month from preisbasis up to the found month
                // exists, which leaves the last factor unchanged. currentDate still holds the
                // found month because the loop above broke before decrementing.
                decimal divisor = 100;
                // Um den letzten Faktor noch zu tauschen muss ein passender Nenner gefunden werden
                while (targetDate <= currentDate)
                {
                    string index = $"{targetDate.Year:0000}{targetDate.Month:00}";
                    if (bki.Contains(index))
                    {
                        divisor = bki[index].Value;
                        break;
                    }

                    targetDate = targetDate.AddMonths(1);
                }

                // Rebases the last factor to the index value at or after the price base month.
                faktoren[faktoren.Count - 1] = faktoren[faktoren.Count - 1] / divisor * 100;
            }

            decimal overallFactor = 1;

            foreach (decimal subFactor in faktoren)
            {
                overallFactor *= subFactor / 100;
            }

            overallFactor *= 100;
            // Only the increase over 100 is scaled: with 113.24 and abminderung 0.5 this gives
            // 113.24 - 13.24 * 0.5 = 106.62. Abminderung 1 keeps 113.24 and 0 gives 100. The
            // result is then rounded to four places, halves away from zero.
            overallFactor -= (overallFactor - 100) * (1 - abminderung);
            overallFactor = Math.Round(overallFactor, 4, MidpointRounding.AwayFromZero);

            return overallFactor;
        }

        /// <summary>
        /// Starting at currentReferenceYear, it takes the latest month present in that year,
        /// multiplies retVal by getLinkValue / 100, and moves on to that month's base year until it
        /// is no longer above referenceYearPreisbasis. Example: base 2010, target 2020; 2020 has
        /// link value 110 and base 2015, and 2015 has 120 and base 2010, so retVal = 1.10 * 1.20 =
        /// 1.32.
        /// </summary>
        private static decimal GetVerkettungsfaktorCore(BkIndex bki,
                                                        int referenceYearPreisbasis,
                                                        int currentReferenceYear,
                                                        Func<BkIndex, int, decimal> getLinkValue,
                                                        AvaError ae)
        {
            decimal retVal = 1;
            // A target base year at or before the base year needs no linking, so the factor is 1.
            if (currentReferenceYear <= referenceYearPreisbasis)
            {
                return retVal;
            }

            while (true)
            {
                bool found = false;

                for (int month = 12; month > 0; month--)
                {
                    string stringCurrentReferenceYear = $"{currentReferenceYear:0000}{month:00}";
                    if (!bki.Contains(stringCurrentReferenceYear))
                    {
                        continue;
                    }

                    decimal faktor = getLinkValue(bki, currentReferenceYear);
                    // A missing or non-positive link value stops the walk and returns the product
                    // so far.
                    if (faktor <= 0)
                    {
                        break;
                    }

                    retVal *= faktor / 100;
                    // The next step continues from the base year of the latest month present in
                    // this year.
                    currentReferenceYear = bki[stringCurrentReferenceYear].PreisbasisYear;
                    found = true;
                    break;
                }

                // Loops while the base year is still above referenceYearPreisbasis and the current
                // year supplied a month.
                if (referenceYearPreisbasis < currentReferenceYear && found)
                {
                    continue;
                }

                break;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the value of the latest month present in year, searching back from December, or
        /// 0 when the year has none; GetVerkettungsfaktorCore treats 0 as a stop.
        /// </summary>
        private static decimal GetLastAvailableMonthValue(BkIndex bki, int year)
        {
            for (int month = 12; month > 0; month--)
            {
                string monthString = $"{year:0000}{month:00}";

                if (bki.Contains(monthString))
                {
                    return bki[monthString].Value;
                }
            }

            return 0;
        }

        /// <summary>
        /// Averages the months present in year and rounds to two places, halves away from zero.
        /// Example: 100, 101 and 102.5 give 303.5 / 3 = 101.1666…, which rounds to 101.17; a year
        /// with no months gives 0.
        /// </summary>
        private static decimal GetAverageYearValue(BkIndex bki, int year)
        {
            decimal value = 0;
            int counter = 0;

            for (int month = 1; month <= 12; month++)
            {
                string monthString = $"{year:0000}{month:00}";
                if (bki.Contains(monthString))
                {
                    value += bki[monthString].Value;
                    counter++;
                }
            }

            return counter > 0 ? Math.Round(value / counter, 2, MidpointRounding.AwayFromZero) : 0;
        }

        /// <summary>
        /// True when at least one month of year is present in bki.
        /// </summary>
        private static bool HasLinkYearData(BkIndex bki, int year)
        {
            for (int month = 12; month > 0; month--)
            {
                if (bki.Contains($"{year:0000}{month:00}"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds bic's value, and stops once an item's base year is earlier than the price base
        /// year. Otherwise it recurses into Parent when one exists. A chain ending without a Parent
        /// is only accepted when the price base is December of that item's base year.
        /// </summary>
        private static void AddSubFactors(List<decimal> factors, BkIndexItemChained bic, DateTime preisbasis, AvaError ae)
        {
            if (bic.PreisbasisYear < preisbasis.Year)
            {
                factors.Add(bic.Value);
                return;
            }

            if (bic.Parent != null)
            {
                factors.Add(bic.Value);
                AddSubFactors(factors, bic.Parent, preisbasis, ae);

                return;
            }

            if (preisbasis.Year == bic.PreisbasisYear && preisbasis.Month == 12)
            {
                factors.Add(bic.Value);
            }
            else
            {
                // No factor is added here, so GetCurrentMultiplier works with the factors
                // collected so far.
                ae.OnError("Preisbasis", ErrorType.Error,
                           "Preisbasis {0} kann nicht aufgelöst werden", preisbasis.Year);
            }
        }
    }

    /// <summary>
    /// One monthly index value; Index is the zero-padded yyyyMM key, e.g. the defaults Year 1900
    /// and Month 1 give "190001".
    /// </summary>
    public class BkIndexItem : IAvaCollectionItem
    {
        public int Year;
        public int Month;
        public int PreisbasisYear;
        public decimal Value;

        public BkIndexItem()
        {
            Year = 1900;
            Month = 1;
            Value = 100;
            PreisbasisYear = 1900;
        }

        public BkIndexItem(BkIndexItem bii)
        {
            Year = bii.Year;
            Month = bii.Month;
            Value = bii.Value;
            PreisbasisYear = bii.PreisbasisYear;
        }

        /// <summary>
        /// Expects six characters: four for the year and two for the month. A wrong length, a
        /// non-numeric part or a month outside 1–12 (rejected by DateTime) leaves Year, Month,
        /// Value and PreisbasisYear at 0, and the exception is swallowed.
        /// </summary>
        public BkIndexItem(string yearMonthIndex)
        {
            try
            {
                if (yearMonthIndex.Length == 6)
                {
                    DateTime dt = new(int.Parse(yearMonthIndex[..4]), int.Parse(yearMonthIndex.Substring(4, 2)), 1);
                    Year = dt.Year;
                    Month = dt.Month;
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        public string Index => GetIndex(Year, Month);

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not BkIndexItem bii)
            {
                return false;
            }

            return Year == bii.Year
                   && Month == bii.Month
                   && Value == bii.Value
                   && PreisbasisYear == bii.PreisbasisYear;
        }

        public virtual BkIndexItem Copy()
        {
            return new BkIndexItem(this);
        }

        /// <summary>
        /// Used by RemoveEmptyValues. A default-constructed item (Value 100) is not empty, while
        /// one from the string constructor is empty until Value or PreisbasisYear is set.
        /// </summary>
        public bool IsEmpty()
        {
            return Value == 0 && PreisbasisYear == 0;
        }

        /// <summary>
        /// Same format as Index; GetColumns relies on that.
        /// </summary>
        public string ToYearMonthString()
        {
            return $"{Year:0000}{Month:00}";
        }

        public static string GetIndex(int year, int month)
        {
            return $"{year:0000}{month:00}";
        }
    }

    /// <summary>
    /// Name parts of an index series: the short parts build the key string and the long parts build
    /// the display text.
    /// </summary>
    public class BkIndexName
    {
        public string Sachgebiet;
        public string Lg;
        public string Ulg;
        public string Preisanteil;
        public string SachgebietShort;
        public string PreisanteilShort;

        public BkIndexName()
        {
            Sachgebiet = "";
            Lg = "";
            Ulg = "";
            Preisanteil = "";
            SachgebietShort = "";
            PreisanteilShort = "";
        }

        public BkIndexName(BkIndexName bin)
        {
            Update(bin);
        }

        public void Update(BkIndexName bin)
        {
            Sachgebiet = bin.Sachgebiet;
            Lg = bin.Lg;
            Ulg = bin.Ulg;
            Preisanteil = bin.Preisanteil;
            SachgebietShort = bin.SachgebietShort;
            PreisanteilShort = bin.PreisanteilShort;
        }

        /// <summary>
        /// Concatenates SachgebietShort and Lg, appends Ulg only if something came before it, then
        /// adds "_" and PreisanteilShort if set. Example: "H", "01", "02", "L" give "H0102_L"; only
        /// PreisanteilShort "L" gives "_L".
        /// </summary>
        public string GetShortString()
        {
            StringBuilder longName = new();

            longName.Append(SachgebietShort);
            longName.Append(Lg);
            if (longName.Length > 0)
            {
                longName.Append(Ulg);
            }

            if (PreisanteilShort.Length > 0)
            {
                longName.Append("_");
                longName.Append(PreisanteilShort);
            }

            return longName.ToString();
        }

        /// <summary>
        /// Like GetShortString but with the long parts. It falls back to "Alle Positionen" when the
        /// first three parts give nothing and appends " - " plus Preisanteil, e.g. "Alle Positionen
        /// - L".
        /// </summary>
        public string GetInfoString()
        {
            StringBuilder retVal = new();
            retVal.Append(Sachgebiet);
            retVal.Append(Lg);
            if (retVal.Length > 0)
            {
                retVal.Append(Ulg);
            }

            if (retVal.Length == 0)
            {
                retVal.Append("Alle Positionen");
            }

            if (Preisanteil.Length > 0)
            {
                retVal.Append(" - ");
                retVal.Append(Preisanteil);
            }

            return retVal.ToString();
        }

        public bool IsEqual(BkIndexName bin)
        {
            return Sachgebiet == bin.Sachgebiet
                   && Lg == bin.Lg
                   && Ulg == bin.Ulg
                   && Preisanteil == bin.Preisanteil
                   && SachgebietShort == bin.SachgebietShort
                   && PreisanteilShort == bin.PreisanteilShort;
        }

        /// <summary>
        /// Only the two short parts count; Lg and Ulg alone do not make the name non-empty.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(SachgebietShort)
                   && string.IsNullOrEmpty(PreisanteilShort);
        }
    }

    public class BkiVerkettungsfaktor : IAvaCollectionItem
    {
        public BkiVerkettungsfaktor()
        {
        }

        public BkiVerkettungsfaktor(BkiVerkettungsfaktor bvf)
        {
            BaseYear = bvf.BaseYear;
            TargetYear = bvf.TargetYear;
            Factor = bvf.Factor;
        }

        public int BaseYear
        {
            get;
            set;
        }

        public int TargetYear
        {
            get;
            set;
        }

        public decimal Factor
        {
            get;
            set;
        }

        /// <summary>
        /// Joins both years with a bar, e.g. 2010 and 2020 give "2010|2020", so a collection keyed
        /// by Index holds one factor per year pair.
        /// </summary>
        public string Index => $"{BaseYear:0000}|{TargetYear:0000}";

        public bool IsEqual(IAvaCollectionItem item)
        {
            return item is BkiVerkettungsfaktor bkiVerkettungsfaktor
                   && bkiVerkettungsfaktor.BaseYear == BaseYear
                   && bkiVerkettungsfaktor.TargetYear == TargetYear
                   && bkiVerkettungsfaktor.Factor == Factor;
        }
    }

    public class BkiVerkettungsfaktorCollection : AvaCollection<BkiVerkettungsfaktor>
    {
        public BkiVerkettungsfaktorCollection() : base(true)
        {
        }

        protected override AvaCollection<BkiVerkettungsfaktor> GetCollectionConstructor()
        {
            return new BkiVerkettungsfaktorCollection();
        }

        /// <summary>
        /// Copies each factor into a new instance with the copy constructor.
        /// </summary>
        protected override BkiVerkettungsfaktor Copy(BkiVerkettungsfaktor item)
        {
            return new BkiVerkettungsfaktor(item);
        }
    }
}
