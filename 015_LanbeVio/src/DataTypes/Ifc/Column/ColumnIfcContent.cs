/*
 * Builds the property set for a single IFCCOLUMN element by appending one AvaElementProperty per
 * column definition, in attribute, common and base-quantity order.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.Column
{
	public class ColumnIfcContent : IfcContent
	{
		public ColumnIfcContent()
		{
			Category = ElementCategory.Column;
			IfcEntity = "IFCCOLUMN";
			DocumentationTypeName = "Stütze";
            // Numbering starts at 3 and runs on across the lists: the one attribute gets 3, the
            // eight common properties 4 to 11, and the nine quantities 12 to 20.
            int sortedIndex = 3;
			foreach (var definition in AvaElementPropertyColumnConst.ColumnAttributes)
			{
				Properties.Add(new AvaElementProperty(sortedIndex,definition));
				sortedIndex++;
			}

			foreach (var definition in AvaElementPropertyColumnConst.ColumnCommon)
			{
				Properties.Add(new AvaElementProperty(sortedIndex, definition));
				sortedIndex++;
			}
			foreach (var definition in AvaElementPropertyColumnConst.ColumnBaseQuantities)
			{
				Properties.Add(new AvaElementProperty(sortedIndex, definition));
				sortedIndex++;
			}
		}
	}
}
