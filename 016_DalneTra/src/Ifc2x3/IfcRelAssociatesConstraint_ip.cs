/*
 * Reads the Intent label and then the RelatingConstraint id of a constraint association after the
 * inherited attributes. The constraint is resolved through ifcDB with a typed lookup.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssociatesConstraint : IfcRelAssociates
	{
		private IfcLabel intent;
		private IfcId relatingConstraint;

		public IfcLabel Intent { get { return intent; } }
		public IfcId RelatingConstraint { get { return relatingConstraint; } }

		public IfcConstraint GetRelatingConstraint()
		{
			// Returns null when no id was read or when the stored entity is not an IfcConstraint.
			if(relatingConstraint != null)
			{
				return ifcDB.GetEntity(relatingConstraint.DbId) as IfcConstraint;
			}
			return null;
		}

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			Step.RStepDelimiter nextDelimiter = Step.RStepDelimiter.Komma;
			string tmpIntent;
			// Intent is wrapped in an IfcLabel only when the read succeeds; otherwise it stays
			// null. Since it always precedes the constraint, it keeps Komma.
			if(rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, nextDelimiter, out tmpIntent)) intent = new IfcLabel(tmpIntent);

			if(rs.reader.nesting == 0) nextDelimiter = Step.RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, Step.RStepOccurrence.Required, nextDelimiter, ref relatingConstraint);
		}
	}
}
