/*
 * Reads and prints an IFCLOCALPLACEMENT record. The record holds the optional parent placement
 * reference kept in the inherited placementRelTo field, plus a required RelativePlacement held as
 * an IfcAxis2Placement select. Each read and debug call first runs the base class with nesting
 * raised, then handles this class's own attributes. A schema check picks between the Ifc4
 * attribute layout and the older one.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
	#region "Ifc4_IfcLocalPlacement"
	public class IfcLocalPlacement : IfcObjectPlacement
	{
		#region "Attributes"
		// PlacementRelTo (from IfcObjectPlacement)
		private IfcAxis2Placement? relativePlacement;
		#endregion

		#region "DoDebug"
		protected void DoDebug4(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// Under schema 4, base.DoDebug ends in IfcObjectPlacement.DoDebug4, which prints no
			// PlacementRelTo, so this class prints it here, before RelativePlacement.
			DebugIfcId(placementRelTo, ref ds.firstAttrib);
			DebugSelect(relativePlacement, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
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
			DebugSelect(relativePlacement, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}
		#endregion

		#region "Properties"
		public override string TypeString() { return "IFCLOCALPLACEMENT"; }

		public IfcAxis2Placement? RelativePlacement { get { return relativePlacement; } }
		#endregion

		#region "Read and Write STEP"
		/// <summary>
		/// Under schema 4, base.ReadStep reaches IfcObjectPlacement.ReadStep4, which reads nothing,
		/// so PlacementRelTo is read here, ahead of RelativePlacement.
		/// </summary>
		public void ReadStep4(IfcReadStruct rs)
		{
			//[0]IFCOBJECTPLACEMENT
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			//[0]IFCLOCALPLACEMENT
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref placementRelTo);
			// Example: when the record is read directly, nesting is 0 here. The base ran at
			// nesting 1 and kept Komma, and back at 0 RelativePlacement, as the record's last
			// attribute, takes KommaParen.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase rhs))
				relativePlacement = new IfcAxis2Placement(rhs);
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			if (rs.reader.IsIfcSchema4())
			{
				ReadStep4(rs);
				return;
			}

			//[0]IFCOBJECTPLACEMENT
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			//[0]IFCLOCALPLACEMENT
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase rhs))
				relativePlacement = new IfcAxis2Placement(rhs);
		}
		#endregion
	}
	#endregion
}
