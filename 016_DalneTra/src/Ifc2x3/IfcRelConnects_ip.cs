/*
 * Adds no attributes and leaves nesting unchanged, so IfcRelationship reads at the caller's
 * nesting.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelConnects : IfcRelationship
	{
		override public void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}
	}
}
