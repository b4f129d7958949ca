/*
 * Reads the related-object id list and the optional object-type enum that every assignment
 * relationship carries after the IfcRelationship attributes.
 */
namespace DalneTra.Ifc2x3
{
	using System;
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssigns : IfcRelationship
	{
		private SetOf_IfcObjectDefinition_1_n relatedObjects;
		private IfcObjectTypeEnum relatedObjectsType;

		public SetOf_IfcObjectDefinition_1_n RelatedObjects { get { return relatedObjects; } }
		public IfcObjectTypeEnum RelatedObjectsType { get { return relatedObjectsType; } }

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			Step.RStepDelimiter nextDelimiter = Step.RStepDelimiter.Komma;
			// The required list is always followed by the enum, so it ends with Komma whatever the
			// nesting.
			if(rs.reader.ReadListBegin(Step.RStepOccurrence.Required, nextDelimiter))
			{
				relatedObjects = new SetOf_IfcObjectDefinition_1_n();
				bool end = false;
				while(!end)
				{
					IfcId nva;
					// Each item is read with KommaParen, and ReadIfcId sets end at the last item.
					// An item that ReadIfcId reports as not read is skipped, not added.
					if(ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out nva, ref end))
					{
						relatedObjects.Add(nva);
					}
				}
				rs.reader.ReadListEnd(nextDelimiter);
			}

			if(rs.reader.nesting == 0) nextDelimiter = Step.RStepDelimiter.KommaParen;

			string relatedObjectsTypeString;
			// When no enum is read, the field keeps its current value. When TryParse rejects the
			// string, it assigns the enum's default value.
			if(rs.reader.ReadNextEnum(Step.RStepOccurrence.Optional, nextDelimiter, out relatedObjectsTypeString))
			{
				Enum.TryParse<DalneTra.Ifc2x3.Enums.IfcObjectTypeEnum>(relatedObjectsTypeString, out relatedObjectsType);
			}
		}
	}
}
