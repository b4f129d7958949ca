/*
 * Reads the required library reference, which may be an entity id or a named type value, and wraps
 * it in an IfcLibrarySelect.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssociatesLibrary : IfcRelAssociates
	{
		private IfcLibrarySelect relatingLibrary;

		public IfcLibrarySelect RelatingLibrary { get { return relatingLibrary; } }

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			Step.RStepDelimiter nextDelimiter = Step.RStepDelimiter.Komma;
			if(rs.reader.nesting == 0) nextDelimiter = Step.RStepDelimiter.KommaParen;

			IfcBase tmpRelatingLibrary;
			// When nothing is read, relatingLibrary stays null.
			if(ReadNextIfcIdOrNamedType(rs, Step.RStepOccurrence.Required, nextDelimiter, out tmpRelatingLibrary))
			{
				relatingLibrary = new IfcLibrarySelect(tmpRelatingLibrary);
			}
		}
	}
}
