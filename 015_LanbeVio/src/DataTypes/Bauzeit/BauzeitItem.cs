/*
 * Holds the scheduled period of one position, either built from a LeistungsPosition, copied from
 * another item, or created empty with both dates from new AvaDateTime(false). The period counts
 * both its start day and its end day. IsValid requires both dates to be valid and the start to be
 * no later than the end. UpdateStartDate and UpdateEndDate move one end of the period. While the
 * period is valid and keepDuration is set, they also shift the other end so the day count stays
 * the same; otherwise an opposite end that now lies before the start is marked invalid.
 */
using System;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;

namespace LanbeVio.DataTypes.Bauzeit
{
    [Serializable]
    public class BauzeitItem : IAvaCollectionItem
    {
        public string PosIndex;
        public string PosIndexWithoutLb;
        public string Position;
        public string Stichwort;
        public PosTyp PosTyp;
        public AvaDateTime StartDate { get; set; }

        public AvaDateTime EndDate { get; set; }

        /// <summary>
        /// The collection key is PosIndex, so an item made with the parameterless constructor has a
        /// null Index until PosIndex is assigned.
        /// </summary>
        public string Index => this.PosIndex;

        public BauzeitItem()
        {
            this.Position = "";
            this.Stichwort = "";
            this.StartDate = new AvaDateTime(false);
            this.EndDate = new AvaDateTime(false);
        }

        public BauzeitItem(LeistungsPosition lp)
        {
            this.PosIndex = lp.PosIndex;
            this.PosIndexWithoutLb = lp.PosIndexWithoutLb;
            this.Position = lp.PrintPosNumber(false, "Z", false);
            this.Stichwort = lp.Stichwort;
            this.PosTyp = lp.Typ;
            this.StartDate = new AvaDateTime(lp.BzpStartDate);
            this.EndDate = new AvaDateTime(lp.BzpEndDate);
        }

        public BauzeitItem(BauzeitItem bauzeit)
          : this()
        {
            this.PosIndex = bauzeit.PosIndex;
            this.PosIndexWithoutLb = bauzeit.PosIndexWithoutLb;
            this.Position = bauzeit.Position;
            this.Stichwort = bauzeit.Stichwort;
            this.PosTyp = bauzeit.PosTyp;
            // The dates are copied, so each item owns its own AvaDateTime instances.
            this.StartDate = new AvaDateTime(bauzeit.StartDate);
            this.EndDate = new AvaDateTime(bauzeit.EndDate);
        }

        /// <summary>
        /// The end day is counted in: 1 Mar to 3 Mar gives 4 Mar minus 1 Mar, which is three days.
        /// An invalid period gives a zero TimeSpan instead of a negative one.
        /// </summary>
        public TimeSpan GetDuration()
        {
            return this.IsValid() ? this.EndDate.ToDateTime().AddDays(1.0) - this.StartDate.ToDateTime() : new TimeSpan();
        }

        /// <summary>
        /// Years, months and days are applied in that order, and zero parts are skipped. The order
        /// matters because DateTime.AddMonths clamps to the month's end: 31 Jan plus one month and
        /// one day gives 28 Feb in a non-leap year, then 1 Mar.
        /// </summary>
        public static AvaDateTime AddDuration(AvaDateTime date, int yy, int mm, int dd)
        {
            var dateTime = date.ToDateTime();
            if (yy != 0)
                dateTime = dateTime.AddYears(yy);
            if (mm != 0)
                dateTime = dateTime.AddMonths(mm);
            if (dd != 0)
                dateTime = dateTime.AddDays(dd);
            return new AvaDateTime(dateTime, false);
        }

        public void UpdateStartDate(AvaDateTime newDate, bool keepDuration = true)
        {
            // The new end is computed before StartDate changes, because GetDuration reads the old
            // start. For example, 1–3 Mar (3 days) moved to start on 10 Mar gives an end of 10 Mar
            // + 2 = 12 Mar.
            if (this.IsValid() && keepDuration)
                this.EndDate = new AvaDateTime(newDate.ToDateTime().AddDays(this.GetDuration().Days - 1), false);
            this.StartDate = newDate;
            // Without keepDuration, or when the old period was invalid, the old end stays. If that
            // end now lies before the new start, it is invalidated rather than left as an inverted
            // period.
            if (!this.EndDate.IsValid() || !(this.StartDate.ToDateTime() > this.EndDate.ToDateTime()))
                return;
            this.EndDate.SetInvalid();
        }

        public void UpdateEndDate(AvaDateTime newDate, bool keepDuration = true)
        {
            // This mirrors UpdateStartDate. A period of 1–3 Mar with a new end of 20 Mar gets a
            // start of 20 Mar + (1 - 3) = 18 Mar.
            if (this.IsValid() && keepDuration)
                this.StartDate = new AvaDateTime(newDate.ToDateTime().AddDays(1 - this.GetDuration().Days), false);
            this.EndDate = newDate;
            if (!this.StartDate.IsValid() || !(this.StartDate.ToDateTime() > this.EndDate.ToDateTime()))
                return;
            this.StartDate.SetInvalid();
        }

        public bool IsValid()
        {
            return this.StartDate.IsValid() && this.EndDate.IsValid() && this.StartDate.ToDateTime() <= this.EndDate.ToDateTime();
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            return item is BauzeitItem bauzeitItem && this.PosIndex == bauzeitItem.PosIndex && this.PosIndexWithoutLb == bauzeitItem.PosIndexWithoutLb && this.Position == bauzeitItem.Position && this.Stichwort == bauzeitItem.Stichwort && this.PosTyp == bauzeitItem.PosTyp && this.StartDate.IsEqual(bauzeitItem.StartDate, false) && this.EndDate.IsEqual(bauzeitItem.EndDate, false);
        }
    }
}
