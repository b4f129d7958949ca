/*
 * Combines footings into one entry whose properties mirror a single footing, with Count placed
 * first at order 1. PopulateProperties then only records each added footing under Count.
 */
using LanbeVio.DataTypes.Elements;

namespace LanbeVio.DataTypes.Ifc.Footing
{
    public class FootingUnitedIfcContent : UnitedIfcContent
    {
        public FootingUnitedIfcContent() : base()
        {
            this.Category = ElementCategory.Footing;

            // Count takes order 1, the predefined type 2, the common properties 3 to 5 and the
            // quantities 6 to 15.
            int nextOrder = 1;

            this.Properties.Add(new AvaElementProperty(nextOrder, AvaElementPropertyFootingConst.Count));
            nextOrder++;

            foreach (Logics.Ifc.Import.PropertyDefinition attrib in AvaElementPropertyFootingConst.FootingAttributes)
            {
                this.Properties.Add(new AvaElementProperty(nextOrder, attrib));
                nextOrder++;
            }

            foreach (Logics.Ifc.Import.PropertyDefinition item in AvaElementPropertyFootingConst.FootingCommon)
            {
                this.Properties.Add(new AvaElementProperty(nextOrder, item));
                nextOrder++;
            }

            foreach (Logics.Ifc.Import.PropertyDefinition item in AvaElementPropertyFootingConst.FootingBaseQuantities)
            {
                this.Properties.Add(new AvaElementProperty(nextOrder, item));
                nextOrder++;
            }
        }

        /// <summary>
        /// The presence check re-adds Count at order 1 if it has gone missing, which keeps the name
        /// indexer below from failing. Each call then appends exactly one value "1" labelled with
        /// the footing's name and element id.
        /// </summary>
        protected override void PopulateProperties(IfcContent ic)
        {
            if (!this.Properties.Contains(AvaElementPropertyFootingConst.Count.Name))
            {
                this.Properties.Add(new AvaElementProperty(1, AvaElementPropertyFootingConst.Count));
            }

            this.Properties[AvaElementPropertyFootingConst.Count.Name].AddValue("1", ic.Name, ic.ElementId);
        }
    }
}
