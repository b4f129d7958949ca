/*
 * Extends IfcLightSource with one required id that refers to an IfcDirection. GetOrientation
 * resolves it through ifcDB and returns null when the id is absent or the entity has another type.
 */
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcLightSourceDirectional : IfcLightSource
	{
		private IfcId orientation;
		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			// Increase nesting
			ds.nesting++;
			base.DoDebug(ref ds);
			// Decrease nesting
			ds.nesting--;

			DebugIfcId( orientation, ref ds.firstAttrib);
			if (ds.nesting == 0) { Console.WriteLine( ")");}
		}

		public override string TypeString()
		{
			return "IFCLIGHTSOURCEDIRECTIONAL";
		}

		// IfcDirection
		public IfcId Orientation
		{
			get { return orientation; }
		}
		public IfcDirection GetOrientation()
		{
			if (orientation != null) { return ifcDB.GetEntity(orientation.DbId) as IfcDirection;}
			return null;
		}

		public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
		{
			// Nesting is raised so the inherited intensity is read with Komma. Orientation is the
			// last attribute and takes KommaParen at the top level.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) { delimiter = DalneTra.Step.RStepDelimiter.KommaParen;}
			ReadNextIfcId( rs, DalneTra.Step.RStepOccurrence.Required, delimiter, ref orientation);
		}
	}
}
