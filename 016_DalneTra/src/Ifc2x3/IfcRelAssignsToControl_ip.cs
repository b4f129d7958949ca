/*
 * Reads the required RelatingControl id after the inherited attributes and resolves it through
 * ifcDB. IfcRelAssignsTasks reads its own attribute after this one.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssignsToControl : IfcRelAssigns
	{
		private IfcId relatingControl;

		public IfcId RelatingControl { get { return relatingControl; } }

		public IfcControl GetRelatingControl()
		{
			if(relatingControl != null)
			{
				return ifcDB.GetEntity(relatingControl.DbId) as IfcControl;
			}
			return null;
		}

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			Step.RStepDelimiter nextDelimiter = Step.RStepDelimiter.Komma;
			// When a subclass calls in with nesting raised, this is not the last attribute, so it
			// stays Komma.
			if(rs.reader.nesting == 0) nextDelimiter = Step.RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, Step.RStepOccurrence.Required, nextDelimiter, ref relatingControl);
		}
	}
}
