/*
 * Reads the required material reference, which may be an entity id or a named type value, and
 * wraps it in an IfcMaterialSelect.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssociatesMaterial : IfcRelAssociates
	{
		private IfcMaterialSelect relatingMaterial;

		public IfcMaterialSelect RelatingMaterial { get { return relatingMaterial; } }

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			Step.RStepDelimiter nextDelimiter = Step.RStepDelimiter.Komma;
			if(rs.reader.nesting == 0) nextDelimiter = Step.RStepDelimiter.KommaParen;

			IfcBase tmpRelatingMaterial;
			// When nothing is read, relatingMaterial stays null.
			if(ReadNextIfcIdOrNamedType(rs, Step.RStepOccurrence.Required, nextDelimiter, out tmpRelatingMaterial))
			{
				relatingMaterial = new IfcMaterialSelect(tmpRelatingMaterial);
			}
		}
	}
}
