/*
 * Placement base that reads and prints a required Location reference after the inherited geometric
 * representation item attributes. GetLocation resolves that reference to an IfcPoint on request.
 * Both schema branches of ReadStep and DoDebug do the same steps.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
	#region "Ifc4_IfcPlacement"
	public class IfcPlacement : IfcGeometricRepresentationItem
	{
		#region "Attributes"
		private IfcId? location;
		#endregion

		#region "DoDebug"
		protected void DoDebug4(ref IfcEntity.DebugStruct ds)
		{
			// Raising nesting keeps the base from printing its own line ending, so only the
			// outermost call prints one.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(location, ref ds.firstAttrib);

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
			DebugIfcId(location, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}
		#endregion

		#region "Properties"
		public override string TypeString() { return "IFCPLACEMENT"; }
		public IfcId? Location { get { return location; } }
		/// <summary>
		/// Null when Location was not read or the referenced entity is not an IfcPoint.
		/// </summary>
		public IfcPoint? GetLocation() { return location != null ? this.ifcDB.GetEntity(location.DbId) as IfcPoint : null; }
		#endregion

		#region "Read and Write STEP"
		public void ReadStep4(IfcReadStruct rs)
		{
			//[0]IFCGEOMETRICREPRESENTATIONITEM
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			//[0]IFCPLACEMENT
			RStepDelimiter delim = RStepDelimiter.Komma;
			// Location is this class's last attribute. It takes KommaParen when IfcPlacement is
			// the record itself, and Komma when a subclass called in at nesting 1 and has more
			// attributes to read.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref location);
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			if (rs.reader.IsIfcSchema4())
			{
				ReadStep4(rs);
				return;
			}

			//[0]IFCGEOMETRICREPRESENTATIONITEM
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			//[0]IFCPLACEMENT
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref location);
		}
		#endregion
	}
	#endregion
}
