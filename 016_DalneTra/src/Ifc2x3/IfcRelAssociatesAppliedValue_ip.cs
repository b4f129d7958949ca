/*
 * Reads the required RelatingAppliedValue id after the inherited related-object list and resolves
 * it through ifcDB with a typed lookup.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssociatesAppliedValue : IfcRelAssociates
	{
		private IfcId relatingAppliedValue;

		public IfcId RelatingAppliedValue { get { return relatingAppliedValue; } }

		/// <summary>
		/// Returns null when no id was read or when the stored entity is not an IfcAppliedValue.
		/// </summary>
		public IfcAppliedValue GetRelatingAppliedValue()
		{
			if(relatingAppliedValue != null)
			{
				return ifcDB.GetEntity(relatingAppliedValue.DbId) as IfcAppliedValue;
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
			ReadNextIfcId(rs, Step.RStepOccurrence.Required, nextDelimiter, ref relatingAppliedValue);
		}
	}
}
