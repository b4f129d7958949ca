/*
 * Adds no attributes and leaves nesting unchanged, so the base reads RelatingControl as the final
 * attribute.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssignsToProjectOrder : IfcRelAssignsToControl
	{
		override public void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}
	}
}
