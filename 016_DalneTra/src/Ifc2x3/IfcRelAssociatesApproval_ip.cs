/*
 * Reads the required RelatingApproval id after the inherited related-object list and resolves it
 * through ifcDB with a typed lookup.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssociatesApproval : IfcRelAssociates
	{
		private IfcId relatingApproval;

		public IfcId RelatingApproval { get { return relatingApproval; } }

		/// <summary>
		/// Returns null when no id was read or when the stored entity is not an IfcApproval.
		/// </summary>
		public IfcApproval GetRelatingApproval()
		{
			if(relatingApproval != null)
			{
				return ifcDB.GetEntity(relatingApproval.DbId) as IfcApproval;
			}
			return null;
		}

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			Step.RStepDelimiter nextDelimiter = Step.RStepDelimiter.Komma;
			if(rs.reader.nesting == 0) nextDelimiter = Step.RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, Step.RStepOccurrence.Required, nextDelimiter, ref relatingApproval);
		}
	}
}
