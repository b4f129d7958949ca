/*
 * Builds the property set for a single footing element with the IFCFOOTING entity. It appends the
 * attributes, common properties and base quantities from the shared footing lists, in that order.
 */
using LanbeVio.DataTypes.Elements;

namespace LanbeVio.DataTypes.Ifc.Footing
{
    public class FootingIfcContent : IfcContent
    {
        public FootingIfcContent() : base()
        {
            this.Category = ElementCategory.Footing;

            this.IfcEntity = "IFCFOOTING";
            DocumentationTypeName = "Fundament / Flachgründung";

            // Starting at 3 leaves orders 1 and 2 untaken here. The predefined type gets 3, the
            // common properties 4 to 6 and the quantities 7 to 16.
            int nextOrder = 3;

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
    }
}
