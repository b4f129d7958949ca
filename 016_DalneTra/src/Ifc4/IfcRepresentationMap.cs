/*
 * Pairs a mapping origin, stored as a placement select, with the id of the representation it maps.
 * ReadStep reads both in that order, and GetMappedRepresentation resolves the id through ifcDB.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public partial class IfcRepresentationMap : IfcEntity
	{
		IfcAxis2Placement mappingOrigin;
		IfcId mappedRepresentation;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;	// General increment for all derived entities
			base.DoDebug(ref ds);
			ds.nesting--;	// restore

			DebugSelect(mappingOrigin, ref ds.firstAttrib);
			DebugIfcId(mappedRepresentation, ref ds.firstAttrib);

			if (ds.nesting == 0)
				System.Console.WriteLine(")");	// Pointer terminated and line feed.
		}
		public override string TypeString()
		{
			return "IFCREPRESENTATIONMAP";
		}
		public IfcAxis2Placement MappingOrigin { get { return mappingOrigin; } }
		public IfcId MappedRepresentation { get { return mappedRepresentation; } }
		public IfcRepresentation GetMappedRepresentation()
		{
			if (mappedRepresentation != null)
				return ifcDB.GetEntity(mappedRepresentation.DbId) as IfcRepresentation;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// The origin may be an entity id or a named type, so the raw value is wrapped in
			// IfcAxis2Placement. If nothing is read, the field stays null.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out var value))
				mappingOrigin = new IfcAxis2Placement(value);

			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// It is read second, so at nesting 0 it closes the entity.
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref mappedRepresentation);
		}
	}
}
