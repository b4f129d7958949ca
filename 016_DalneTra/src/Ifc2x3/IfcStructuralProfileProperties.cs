/*
 * Holds sixteen optional section measures read from a STEP record after the attributes of
 * IfcGeneralProfileProperties, and prints them for debugging. ReadStep first lets the base consume
 * its attributes with the reader's nesting raised, then reads each measure in declared order.
 * DoDebug prints them in that same order after the base's output.
 * IfcStructuralSteelProfileProperties appends four more attributes after these, which is why the
 * delimiter for the last measure depends on nesting.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
	public class IfcStructuralProfileProperties : IfcGeneralProfileProperties {
		/// <summary>
		/// Each measure is assigned only when ReadNextAttrib reports a value for it. The field
		/// order matches the order in which the attributes appear in the record.
		/// </summary>
		private IfcMomentOfInertiaMeasure torsionalConstantX;
		private IfcMomentOfInertiaMeasure momentOfInertiaYZ;
		private IfcMomentOfInertiaMeasure momentOfInertiaY;
		private IfcMomentOfInertiaMeasure momentOfInertiaZ;
		private IfcWarpingConstantMeasure warpingConstant;
		private IfcLengthMeasure shearCentreZ;
		private IfcLengthMeasure shearCentreY;
		private IfcAreaMeasure shearDeformationAreaZ;
		private IfcAreaMeasure shearDeformationAreaY;
		private IfcSectionModulusMeasure maximumSectionModulusY;
		private IfcSectionModulusMeasure minimumSectionModulusY;
		private IfcSectionModulusMeasure maximumSectionModulusZ;
		private IfcSectionModulusMeasure minimumSectionModulusZ;
		private IfcSectionModulusMeasure torsionalSectionModulus;
		private IfcLengthMeasure centreOfGravityInX;
		private IfcLengthMeasure centreOfGravityInY;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			// The base output comes first, printed with nesting raised. The closing line below is
			// written only when nesting is back at 0, which happens only in the outermost DoDebug.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// Each call gets ds.firstAttrib by reference, so the separator state carries on from
			// the base attributes through every measure in turn.
			IfcType.DebugType(torsionalConstantX, ref ds.firstAttrib);
			IfcType.DebugType(momentOfInertiaYZ, ref ds.firstAttrib);
			IfcType.DebugType(momentOfInertiaY, ref ds.firstAttrib);
			IfcType.DebugType(momentOfInertiaZ, ref ds.firstAttrib);
			IfcType.DebugType(warpingConstant, ref ds.firstAttrib);
			IfcType.DebugType(shearCentreZ, ref ds.firstAttrib);
			IfcType.DebugType(shearCentreY, ref ds.firstAttrib);
			IfcType.DebugType(shearDeformationAreaZ, ref ds.firstAttrib);
			IfcType.DebugType(shearDeformationAreaY, ref ds.firstAttrib);
			IfcType.DebugType(maximumSectionModulusY, ref ds.firstAttrib);
			IfcType.DebugType(minimumSectionModulusY, ref ds.firstAttrib);
			IfcType.DebugType(maximumSectionModulusZ, ref ds.firstAttrib);
			IfcType.DebugType(minimumSectionModulusZ, ref ds.firstAttrib);
			IfcType.DebugType(torsionalSectionModulus, ref ds.firstAttrib);
			IfcType.DebugType(centreOfGravityInX, ref ds.firstAttrib);
			IfcType.DebugType(centreOfGravityInY, ref ds.firstAttrib);
			// The End
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString() {
			return "IFCSTRUCTURALPROFILEPROPERTIES";
		}

		/// <summary>
		/// These are read-only accessors; within this class the fields are assigned only by
		/// ReadStep.
		/// </summary>
		public IfcMomentOfInertiaMeasure TorsionalConstantX { get { return torsionalConstantX; } }

		public IfcMomentOfInertiaMeasure MomentOfInertiaYZ { get { return momentOfInertiaYZ; } }

		public IfcMomentOfInertiaMeasure MomentOfInertiaY { get { return momentOfInertiaY; } }

		public IfcMomentOfInertiaMeasure MomentOfInertiaZ { get { return momentOfInertiaZ; } }

		public IfcWarpingConstantMeasure WarpingConstant { get { return warpingConstant; } }

		public IfcLengthMeasure ShearCentreZ { get { return shearCentreZ; } }

		public IfcLengthMeasure ShearCentreY { get { return shearCentreY; } }

		public IfcAreaMeasure ShearDeformationAreaZ { get { return shearDeformationAreaZ; } }

		public IfcAreaMeasure ShearDeformationAreaY { get { return shearDeformationAreaY; } }

		public IfcSectionModulusMeasure MaximumSectionModulusY { get { return maximumSectionModulusY; } }

		public IfcSectionModulusMeasure MinimumSectionModulusY { get { return minimumSectionModulusY; } }

		public IfcSectionModulusMeasure MaximumSectionModulusZ { get { return maximumSectionModulusZ; } }

		public IfcSectionModulusMeasure MinimumSectionModulusZ { get { return minimumSectionModulusZ; } }

		public IfcSectionModulusMeasure TorsionalSectionModulus { get { return torsionalSectionModulus; } }

		public IfcLengthMeasure CentreOfGravityInX { get { return centreOfGravityInX; } }

		public IfcLengthMeasure CentreOfGravityInY { get { return centreOfGravityInY; } }

		public override void ReadStep(IfcReadStruct rs) {
			// The base reads with nesting raised. Following the same nesting check used at the end
			// of this method, the base therefore does not read its last attribute as the end of
			// the record, because this entity's measures still follow.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// Every attribute but the last is read with Komma; only the final one may switch to
			// KommaParen.
			RStepDelimiter delim = RStepDelimiter.Komma;
			string attrib;
			// All sixteen attributes are optional. When ReadNextAttrib returns false, the field is
			// left unassigned.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				torsionalConstantX = new IfcMomentOfInertiaMeasure(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				momentOfInertiaYZ = new IfcMomentOfInertiaMeasure(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				momentOfInertiaY = new IfcMomentOfInertiaMeasure(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				momentOfInertiaZ = new IfcMomentOfInertiaMeasure(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				warpingConstant = new IfcWarpingConstantMeasure(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				shearCentreZ = new IfcLengthMeasure(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				shearCentreY = new IfcLengthMeasure(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				shearDeformationAreaZ = new IfcAreaMeasure(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				shearDeformationAreaY = new IfcAreaMeasure(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				maximumSectionModulusY = new IfcSectionModulusMeasure(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				minimumSectionModulusY = new IfcSectionModulusMeasure(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				maximumSectionModulusZ = new IfcSectionModulusMeasure(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				minimumSectionModulusZ = new IfcSectionModulusMeasure(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				torsionalSectionModulus = new IfcSectionModulusMeasure(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				centreOfGravityInX = new IfcLengthMeasure(attrib);
			// Read directly as IfcStructuralProfileProperties, nesting is 0 here and
			// centreOfGravityInY is read up to the closing parenthesis. Read through
			// IfcStructuralSteelProfileProperties, nesting is 1 here, so Komma is kept and the
			// four steel attributes follow.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				centreOfGravityInY = new IfcLengthMeasure(attrib);
		}

	}

}
