/*
 * Collects BauzeitItem entries and derives the overall span: GetStartDate finds the earliest valid
 * start and GetEndDate the latest valid end. Each starts from new AvaDateTime(false) and returns
 * that value unchanged when no item has a valid date. Item copies are made through the BauzeitItem
 * copy constructor.
 */
using System;

namespace LanbeVio.DataTypes.Bauzeit
{
    [Serializable]
    public class BauzeitItemCollection : AvaCollection<BauzeitItem>
    {
        public AvaDateTime GetStartDate()
        {
            var min = new AvaDateTime(false);
            foreach (var bauzeitItem in this.Dictionary.Values)
            {
                // Items with an invalid start are skipped. The running value is replaced whenever
                // it compares greater than the item's start, so the smallest start is kept.
                if (bauzeitItem.StartDate.IsValid() && min.CompareTo(bauzeitItem.StartDate, AvaDateTime.DateComparison.DateTime) > 0)
                    min = bauzeitItem.StartDate;
            }

            return min;
        }

        public AvaDateTime GetEndDate()
        {
            var avaDateTime = new AvaDateTime(false);
            foreach (var bauzeitItem in this.Dictionary.Values)
            {
                if (bauzeitItem.EndDate.IsValid() && bauzeitItem.EndDate.CompareTo(avaDateTime, AvaDateTime.DateComparison.DateTime) > 0)
                    avaDateTime = bauzeitItem.EndDate;
            }

            return avaDateTime;
        }

        protected override AvaCollection<BauzeitItem> GetCollectionConstructor()
        {
            return new BauzeitItemCollection();
        }

        protected override BauzeitItem Copy(BauzeitItem item)
        {
            return new(item);
        }

        public override bool IsEqual(AvaCollection<BauzeitItem> avaCol)
        {
            this.UpdateIndex();
            return base.IsEqual(avaCol);
        }

        public BauzeitItemCollection()
            : base(true)
        {
        }
    }
}
