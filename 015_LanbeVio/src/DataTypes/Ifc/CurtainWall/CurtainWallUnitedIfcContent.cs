/*
 * Holds the combined curtain wall property set, with Count first and the shared curtain wall lists
 * after it; PopulateProperties adds a count of 1 for each element.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.CurtainWall
{
	public class CurtainWallUnitedIfcContent : UnitedIfcContent
	{
		public CurtainWallUnitedIfcContent()
		{
			Category = ElementCategory.CurtainWall;
			// Count takes index 1, so the attribute gets 2, common properties 3 to 10, and
			// quantities 11 to 15.
			int sortedIndex = 1;
			Properties.Add(new AvaElementProperty(sortedIndex,AvaElementPropertyCurtainWallConst.Count));
			sortedIndex++;
			foreach (var definition in AvaElementPropertyCurtainWallConst.CurtainWallAttributes)
			{
				Properties.Add(new AvaElementProperty(sortedIndex,definition));
				sortedIndex++;
			}
			foreach (var definition in AvaElementPropertyCurtainWallConst.CurtainWallCommon)
			{
				Properties.Add(new AvaElementProperty(sortedIndex,definition));
				sortedIndex++;
			}
			foreach (var definition in AvaElementPropertyCurtainWallConst.CurtainWallQuantities)
			{
				Properties.Add(new AvaElementProperty(sortedIndex,definition));
				sortedIndex++;
			}
		}

		protected override void PopulateProperties(IfcContent ic)
		{
			// Looks up the Count entry by name, as added in the constructor, and records 1 with
			// the element's name and id.
			Properties[AvaElementPropertyCurtainWallConst.Count.Name].AddValue("1", ic.Name,ic.ElementId,1M);
		}
	}

}
