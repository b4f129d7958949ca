/*
 * Holds the combined covering property set, with a Count entry first and then the shared covering
 * lists; PopulateProperties adds a count of 1 for each element.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.Covering
{
	public class CoveringUnitedIfcContent : UnitedIfcContent
	{
		public CoveringUnitedIfcContent()
		{
			Category = ElementCategory.Covering;
			// Count takes index 1, so the lists shift by one compared with the single content:
			// attribute 2, common 3 to 13, quantities 14 to 16.
			int sortedIndex = 1;
			Properties.Add(new AvaElementProperty(sortedIndex,AvaElementPropertyCoveringConst.Count));
			sortedIndex++;
			foreach (var definition in AvaElementPropertyCoveringConst.CoveringAttributes)
			{
				Properties.Add(new AvaElementProperty(sortedIndex,definition));
				sortedIndex++;
			}
			foreach (var definition in AvaElementPropertyCoveringConst.CoveringCommon)
			{
				Properties.Add(new AvaElementProperty(sortedIndex,definition));
				sortedIndex++;
			}
			foreach (var definition in AvaElementPropertyCoveringConst.CoveringBaseQuantities)
			{
				Properties.Add(new AvaElementProperty(sortedIndex,definition));
				sortedIndex++;
			}
		}

		protected override void PopulateProperties(IfcContent ic)
		{
			if (!Properties.Contains(AvaElementPropertyCoveringConst.Count.Name))
			{
				Properties.Add(new AvaElementProperty(1,AvaElementPropertyCoveringConst.Count));
			}
			// Each element adds the value 1 tagged with its name and id, after the guard above
			// ensures the Count entry exists for this name lookup.
			Properties[AvaElementPropertyCoveringConst.Count.Name].AddValue("1", ic.Name,ic.ElementId,1M);
		}
	}

}
