/*
 * Holds a single-point displacement load: three optional translations as length measures and three
 * optional rotations as plane angle measures. ReadStep reads the six after the base attributes,
 * and DoDebug prints them in the same order. IfcStructuralLoadSingleDisplacementDistortion extends
 * this class, so these six reads form the first part of that subclass's record.
 */
namespace DalneTra.Ifc4
{
	using System;
	using DalneTra.Core;

	// ENTITY IfcStructuralLoadSingleDisplacement   6740

	public class IfcStructuralLoadSingleDisplacement : IfcStructuralLoadStatic
	{
		private IfcLengthMeasure displacementX;
		private IfcLengthMeasure displacementY;
		private IfcLengthMeasure displacementZ;
		private IfcPlaneAngleMeasure rotationalDisplacementRX;
		private IfcPlaneAngleMeasure rotationalDisplacementRY;
		private IfcPlaneAngleMeasure rotationalDisplacementRZ;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(displacementX, ref ds.firstAttrib);
			IfcType.DebugType(displacementY, ref ds.firstAttrib);
			IfcType.DebugType(displacementZ, ref ds.firstAttrib);
			IfcType.DebugType(rotationalDisplacementRX, ref ds.firstAttrib);
			IfcType.DebugType(rotationalDisplacementRY, ref ds.firstAttrib);
			IfcType.DebugType(rotationalDisplacementRZ, ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSTRUCTURALLOADSINGLEDISPLACEMENT";
		}

		public IfcLengthMeasure DisplacementX
		{
			get { return displacementX; }
		}

		public IfcLengthMeasure DisplacementY
		{
			get { return displacementY; }
		}

		public IfcLengthMeasure DisplacementZ
		{
			get { return displacementZ; }
		}

		public IfcPlaneAngleMeasure RotationalDisplacementRX
		{
			get { return rotationalDisplacementRX; }
		}

		public IfcPlaneAngleMeasure RotationalDisplacementRY
		{
			get { return rotationalDisplacementRY; }
		}

		public IfcPlaneAngleMeasure RotationalDisplacementRZ
		{
			get { return rotationalDisplacementRZ; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			var del = Step.RStepDelimiter.Komma;

			// A missing value leaves the field untouched. The order of these six reads must match
			// the attribute order in the record.
			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out string attrib))
			{
				displacementX = new IfcLengthMeasure(attrib);
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				displacementY = new IfcLengthMeasure(attrib);
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				displacementZ = new IfcLengthMeasure(attrib);
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				rotationalDisplacementRX = new IfcPlaneAngleMeasure(attrib);
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				rotationalDisplacementRY = new IfcPlaneAngleMeasure(attrib);
			}

			// The distortion subclass raises nesting to 1 before calling here.
			// RotationalDisplacementRZ then keeps Komma, and the subclass's Distortion attribute
			// is the one that takes KommaParen.
			if (rs.reader.nesting == 0)
			{
				del = Step.RStepDelimiter.KommaParen;
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				rotationalDisplacementRZ = new IfcPlaneAngleMeasure(attrib);
			}
		}
	}
} // namespace
