/*
 * Reads the required list of related object ids that every association relationship carries after
 * the IfcRelationship attributes.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssociates : IfcRelationship
	{
		private SetOf_IfcRoot_1_n relatedObjects;

		public SetOf_IfcRoot_1_n RelatedObjects { get { return relatedObjects; } }

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			Step.RStepDelimiter nextDelimiter = Step.RStepDelimiter.Komma;
			// The list is this class's only attribute. So when nothing wraps the call, it is the
			// last attribute and takes KommaParen.
			if(rs.reader.nesting == 0) nextDelimiter = Step.RStepDelimiter.KommaParen;
			if(rs.reader.ReadListBegin(Step.RStepOccurrence.Required, nextDelimiter))
			{
				relatedObjects = new SetOf_IfcRoot_1_n();
				bool end = false;
				while(!end)
				{
					IfcId nva;
					// Items are added only when ReadIfcId reports one as read. The loop stops once
					// ReadIfcId sets end.
					if(ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out nva, ref end))
					{
						relatedObjects.Add(nva);
					}
				}
				rs.reader.ReadListEnd(nextDelimiter);
			}
		}
	}
}
