/*
 * Holds a surface swept by revolution, adding one required reference to an axis placement after
 * the inherited IfcSweptSurface attributes. The reference is resolved only on demand through the
 * entity database.
 */
using System;
using DalneTra.Core;
using DalneTra.Root;
using DalneTra.Step;

//ENTITY         URSE   Card
//IfcSweptSurface 	x 	...  ( supertype onward: SUBTYPE OF (IfcSweptSurface); )
// +- IfcSurfaceOfRevolution 	x 	...  ( own attr: AxisPosition (IfcAxis1Placement))



namespace DalneTra.Ifc4  {
	public class IfcSurfaceOfRevolution: IfcSweptSurface {

		private IfcId axisPosition;
		public override void DoDebug(ref IfcEntity.DebugStruct ds) 
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(axisPosition, ref ds.firstAttrib);

			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCSURFACEOFREVOLUTION";
		}

		public IfcId AxisPosition { get { return axisPosition; } }
		public Ifc4.IfcAxis1Placement GetAxisPosition() { if (axisPosition != null) return ifcDB.GetEntity(axisPosition.DbId) as Ifc4.IfcAxis1Placement; else return null; }

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// The axis is this class's only, and so last, attribute. When no subclass is reading
			// and nesting is back at zero, it takes the KommaParen delimiter reserved for the
			// record's final attribute. A subclass raises nesting so that a comma follows instead.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref axisPosition);
		}

	} // class IfcSurfaceOfRevolution


} // namespace
