/*
 * Base for placement records, holding the optional PlacementRelTo reference to another placement.
 * Subclasses call its ReadStep and DoDebug with nesting raised before handling their own
 * attributes. Under schema 4 its read does nothing and its dump skips PlacementRelTo, leaving both
 * to the subclass.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
	#region "Ifc4_IfcObjectPlacement"
	public class IfcObjectPlacement : IfcEntity
	{
		#region "Attributes"
		protected IfcId? placementRelTo;          // OPTIONAL
		#endregion

		#region "DoDebug"
		protected void DoDebug4(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			// Reached only at nesting 0, that is, when no subclass is printing around this call.
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			if (ds.IsIfcSchema4())
			{
				DoDebug4(ref ds);
				return;
			}

			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(placementRelTo, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}
		#endregion

		#region "Properties"
		public override string TypeString() { return "IFCOBJECTPLACEMENT"; }
		public IfcId? PlacementRelTo { get { return placementRelTo; } }
		/// <summary>
		/// Follows the id through ifcDB. Returns null if the id is unset or the entity is not an
		/// IfcObjectPlacement.
		/// </summary>
		public IfcObjectPlacement? GetPlacementRelTo() { return placementRelTo != null ? this.ifcDB.GetEntity(placementRelTo.DbId) as IfcObjectPlacement : null; }
		#endregion

		#region "Read and Write STEP"
		public static void ReadStep4(IfcReadStruct rs)
		{
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			if (rs.reader.IsIfcSchema4())
			{
				ReadStep4(rs);
				return;
			}

			//[0]IFCOBJECTPLACEMENT
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref placementRelTo);
		}
		#endregion
	}
	#endregion
}
