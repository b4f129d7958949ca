/*
 * Adds an optional corresponding boundary id on top of the first-level boundary, read and printed
 * after every inherited attribute. GetCorrespondingBoundary resolves it to another second-level
 * boundary or null.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public partial class IfcRelSpaceBoundary2ndLevel : IfcRelSpaceBoundary1stLevel
	{
		IfcId correspondingBoundary;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;	// General increment for all derived entities
			base.DoDebug(ref ds);
			ds.nesting--;	// restore

			DebugIfcId(correspondingBoundary, ref ds.firstAttrib);

			if (ds.nesting == 0)
				System.Console.WriteLine(")");	// Pointer terminated and line feed.
		}
		public override string TypeString()
		{
			return "IFCRELSPACEBOUNDARY2NDLEVEL";
		}
		public IfcId CorrespondingBoundary { get { return correspondingBoundary; } }
		public IfcRelSpaceBoundary2ndLevel GetCorrespondingBoundary()
		{
			// Returns null both for an absent id and for an entity that is not an
			// IfcRelSpaceBoundary2ndLevel.
			if (correspondingBoundary != null)
				return ifcDB.GetEntity(correspondingBoundary.DbId) as IfcRelSpaceBoundary2ndLevel;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;	// General increment for all derived entities
			base.ReadStep(rs);
			rs.reader.nesting--;	// restore

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// As the last attribute at the deepest level, this read closes the entity when nesting
			// is 0.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref correspondingBoundary);
		}
	}
}
