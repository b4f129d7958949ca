/*
 * Builds the property set for a single IFCCURTAINWALL element by appending one AvaElementProperty
 * per curtain wall definition, in attribute, common and quantity order.
 */
using System.ComponentModel;
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.CurtainWall;

public class CurtainWallIfcContent : IfcContent
{
	public CurtainWallIfcContent()
	{
		Category = ElementCategory.CurtainWall;
		IfcEntity = "IFCCURTAINWALL";
		DocumentationTypeName = "Bekleidung";

		// Indexes run from 3 across the lists: the attribute gets 3, the eight common properties 4
		// to 11, and the five quantities 12 to 16.
		int sortedIndex = 3;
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
}
