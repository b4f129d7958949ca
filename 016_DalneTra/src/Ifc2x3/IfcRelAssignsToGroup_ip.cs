/*
 * Reads the required RelatingGroup id after the inherited attributes and resolves it through ifcDB
 * as an IfcGroup.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssignsToGroup : IfcRelAssigns
	{
		private IfcId relatingGroup;

		public IfcId RelatingGroup { get { return relatingGroup; } }

		/// <summary>
		/// Returns null when no id was read or when the stored entity is not an IfcGroup.
		/// </summary>
		public IfcGroup GetRelatingGroup()
		{
			if(relatingGroup != null)
			{
				return ifcDB.GetEntity(relatingGroup.DbId) as IfcGroup;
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
			ReadNextIfcId(rs, Step.RStepOccurrence.Required, nextDelimiter, ref relatingGroup);
		}
	}
}
