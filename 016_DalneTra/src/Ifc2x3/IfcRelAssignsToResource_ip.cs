/*
 * Reads the required RelatingResource id after the inherited attributes and resolves it through
 * ifcDB as an IfcResource.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssignsToResource : IfcRelAssigns
	{
		private IfcId relatingResource;

		public IfcId RelatingResource { get { return relatingResource; } }

		/// <summary>
		/// Returns null when no id was read or when the stored entity is not an IfcResource.
		/// </summary>
		public IfcResource GetRelatingResource()
		{
			if(relatingResource != null)
			{
				return ifcDB.GetEntity(relatingResource.DbId) as IfcResource;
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
			ReadNextIfcId(rs, Step.RStepOccurrence.Required, nextDelimiter, ref relatingResource);
		}
	}
}
