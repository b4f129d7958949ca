/*
 * Reads the required document reference, which may be an entity id or a named type value, and
 * wraps it in an IfcDocumentSelect.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssociatesDocument : IfcRelAssociates
	{
		private IfcDocumentSelect relatingDocument;

		public IfcDocumentSelect RelatingDocument { get { return relatingDocument; } }

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			Step.RStepDelimiter nextDelimiter = Step.RStepDelimiter.Komma;
			if(rs.reader.nesting == 0) nextDelimiter = Step.RStepDelimiter.KommaParen;

			IfcBase tmpRelatingDocument;
			// When nothing is read, relatingDocument stays null.
			if(ReadNextIfcIdOrNamedType(rs, Step.RStepOccurrence.Required, nextDelimiter, out tmpRelatingDocument))
			{
				relatingDocument = new IfcDocumentSelect(tmpRelatingDocument);
			}
		}
	}
}
