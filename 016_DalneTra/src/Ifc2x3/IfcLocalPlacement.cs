/*
 * Places an object by an optional id of the placement it is relative to and a required axis
 * placement select. ReadStep reads both after the IfcObjectPlacement attributes, and DoDebug
 * prints them in the same order. GetPlacementRelTo resolves the id through ifcDB.
 */
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcLocalPlacement : IfcObjectPlacement
	{
		private IfcId placementRelTo;
		private IfcAxis2Placement relativePlacement;
		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			// Increase nesting
			ds.nesting++;
			base.DoDebug(ref ds);
			// Decrease nesting
			ds.nesting--;

			DebugIfcId( placementRelTo, ref ds.firstAttrib);
			DebugSelect( relativePlacement, ref ds.firstAttrib);
			if (ds.nesting == 0) { Console.WriteLine( ")");}
		}

		public override string TypeString()
		{
			return "IFCLOCALPLACEMENT";
		}

		// IfcObjectPlacement
		public IfcId PlacementRelTo
		{
			get { return placementRelTo; }
		}
		public IfcObjectPlacement GetPlacementRelTo()
		{
			// Returns null when no relative placement id is stored, or when the stored entity is
			// not an IfcObjectPlacement.
			if (placementRelTo != null) { return ifcDB.GetEntity(placementRelTo.DbId) as IfcObjectPlacement;}
			return null;
		}

		// IfcAxis2Placement
		public IfcAxis2Placement RelativePlacement
		{
			get { return relativePlacement; }
		}

		public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
			ReadNextIfcId( rs, DalneTra.Step.RStepOccurrence.Optional, delimiter, ref placementRelTo);
			if (rs.reader.nesting == 0) { delimiter = DalneTra.Step.RStepDelimiter.KommaParen;}
			// The relative placement is the last attribute. The reader returns a generic IfcBase,
			// which is wrapped in the IfcAxis2Placement select only when the call succeeds.
			if (ReadNextIfcIdOrNamedType(rs, DalneTra.Step.RStepOccurrence.Required, delimiter, out DalneTra.Core.IfcBase b))
			{
				relativePlacement = new IfcAxis2Placement(b);
			}
		}
	}
}
