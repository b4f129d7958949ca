/*
 * Adds an optional parent boundary id to a space boundary. It is read and printed after all
 * inherited attributes, and GetParentBoundary resolves it to another first-level boundary or null.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public partial class IfcRelSpaceBoundary1stLevel : IfcRelSpaceBoundary
	{
		IfcId parentBoundary;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;	// General increment for all derived entities
			base.DoDebug(ref ds);
			ds.nesting--;	// restore

			DebugIfcId(parentBoundary, ref ds.firstAttrib);

			if (ds.nesting == 0)
				System.Console.WriteLine(")");	// Pointer terminated and line feed.
		}
		public override string TypeString()
		{
			return "IFCRELSPACEBOUNDARY1STLEVEL";
		}
		public IfcId ParentBoundary { get { return parentBoundary; } }
		public IfcRelSpaceBoundary1stLevel GetParentBoundary()
		{
			if (parentBoundary != null)
				return ifcDB.GetEntity(parentBoundary.DbId) as IfcRelSpaceBoundary1stLevel;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;	// General increment for all derived entities
			base.ReadStep(rs);
			rs.reader.nesting--;	// restore

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// With a single own attribute, the delimiter is chosen before the only read. At
			// nesting 0 it closes the entity; when 2ndLevel reads on top, it stays a comma.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref parentBoundary);
		}
	}
}
