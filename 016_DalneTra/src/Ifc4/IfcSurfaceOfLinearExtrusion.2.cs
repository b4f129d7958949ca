/*
 * Holds a surface swept along a straight direction. It stores a reference to the direction entity
 * and a length measure for depth, both read after the inherited IfcSweptSurface attributes. The
 * direction is kept as an IfcId and is resolved only when asked for, through the entity database.
 */
using System;
using DalneTra.Core;
using DalneTra.Root;
using DalneTra.Step;

//ENTITY         URSE   Card
//IfcSweptSurface 	x 	...  ( supertype onward: SUBTYPE OF (IfcSweptSurface); )
// +- IfcSurfaceOfLinearExtrusion 	x 	...  ( own attr: ExtrudedDirection (IfcDirection),     Depth (IfcLengthMeasure))



namespace DalneTra.Ifc4  {
	public class IfcSurfaceOfLinearExtrusion: IfcSweptSurface {

		private IfcId extrudedDirection;
		private IfcLengthMeasure depth;
		public override void DoDebug(ref IfcEntity.DebugStruct ds) 
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(extrudedDirection, ref ds.firstAttrib);
			IfcType.DebugType(depth, ref ds.firstAttrib);

			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCSURFACEOFLINEAREXTRUSION";
		}

		public IfcId ExtrudedDirection { get { return extrudedDirection; } }
		/// <summary>
		/// Resolves the stored reference through ifcDB. It returns null when no reference was read,
		/// and also when the referenced entity is not an IfcDirection, because the cast uses as.
		/// </summary>
		public Ifc4.IfcDirection GetExtrudedDirection() { if (extrudedDirection != null) return ifcDB.GetEntity(extrudedDirection.DbId) as Ifc4.IfcDirection; else return null; }
		public IfcLengthMeasure Depth { get { return depth; } }

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// The direction is read before the nesting check because depth, not the direction, is
			// the last attribute, so a comma always follows the direction.
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref extrudedDirection);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;

			string val;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out val))
				depth = new IfcLengthMeasure(val);
		}

	} // class IfcSurfaceOfLinearExtrusion


} // namespace
