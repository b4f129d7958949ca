/*
 * Reads and prints an IFCPROJECTEDCRS record. After the inherited coordinate reference system
 * attributes come optional identifier texts and an optional map unit reference, which GetMapUnit
 * resolves to an IfcNamedUnit. The schema check picks the layout: the older one starts with
 * VerticalDatum, while the Ifc4 branch reads and prints only MapProjection, MapZone and MapUnit,
 * so VerticalDatum stays null for Ifc4 input. Within each branch, reading and printing follow the
 * same order.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	#region "Ifc4_IfcProjectedCRS"
	public class IfcProjectedCRS : IfcCoordinateReferenceSystem
	{
		#region "Attributes"
		// Name (from IfcCoordinateReferenceSystem)
		// Description (from IfcCoordinateReferenceSystem)
		// GeodeticDatum (from IfcCoordinateReferenceSystem)
		private IfcIdentifier? verticalDatum;     // OPTIONAL
		private IfcIdentifier? mapProjection;     // OPTIONAL
		private IfcIdentifier? mapZone;           // OPTIONAL
		private IfcId? mapUnit;                   // OPTIONAL
		#endregion

		#region "DoDebug"
		protected void DoDebug4(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(mapProjection, ref ds.firstAttrib);
			IfcType.DebugType(mapZone, ref ds.firstAttrib);
			DebugIfcId(mapUnit, ref ds.firstAttrib);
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
			// In the older layout VerticalDatum comes first, matching the read order in ReadStep.
			IfcType.DebugType(verticalDatum, ref ds.firstAttrib);
			IfcType.DebugType(mapProjection, ref ds.firstAttrib);
			IfcType.DebugType(mapZone, ref ds.firstAttrib);
			DebugIfcId(mapUnit, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		#endregion

		#region "Properties"
		public override string TypeString() { return "IFCPROJECTEDCRS"; }
		public IfcIdentifier? VerticalDatum { get { return verticalDatum; } }
		public IfcIdentifier? MapProjection { get { return mapProjection; } }
		public IfcIdentifier? MapZone { get { return mapZone; } }
		public IfcId? MapUnit { get { return mapUnit; } }
		/// <summary>
		/// Null when MapUnit is unset or the entity under its DbId is not an IfcNamedUnit.
		/// </summary>
		public IfcNamedUnit? GetMapUnit() { return mapUnit != null ? ifcDB.GetEntity(mapUnit.DbId) as IfcNamedUnit : null; }
		#endregion

		#region "Read and Write STEP"
		public void ReadStep4(IfcReadStruct rs)
		{
			//[0]IFCCOORDINATEREFERENCESYSTEM
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			//[0]IFCPROJECTEDCRS
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string? mapProjectionText))
                mapProjection = new IfcIdentifier(mapProjectionText);
			// Each optional text becomes an IfcIdentifier only when ReadNextAttrib returns true;
			// otherwise the field stays null.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string? mapZoneText))
                mapZone = new IfcIdentifier(mapZoneText);
			// MapUnit ends the record, so at nesting 0 it is read with KommaParen. When a subclass
			// is reading, nesting is 1 and Komma stays.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref mapUnit);
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			if (rs.reader.IsIfcSchema4())
			{
				ReadStep4(rs);
				return;
			}

			//[0]IFCCOORDINATEREFERENCESYSTEM
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			//[0]IFCPROJECTEDCRS
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string? verticalDatumText))
                verticalDatum = new IfcIdentifier(verticalDatumText);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string? mapProjectionText))
                mapProjection = new IfcIdentifier(mapProjectionText);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string? mapZoneText))
                mapZone = new IfcIdentifier(mapZoneText);
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref mapUnit);
		}
		#endregion
	}
	#endregion
}
