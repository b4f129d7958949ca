/*
 * Extends the structural profile measures with two shear areas and two plastic shape factors, all
 * optional. Reading and debug output call the base first with nesting raised, then handle these
 * four in order, so the base's sixteen measures come before them.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
	public class IfcStructuralSteelProfileProperties : IfcStructuralProfileProperties {
		private IfcAreaMeasure shearAreaZ;
		private IfcAreaMeasure shearAreaY;
		private IfcPositiveRatioMeasure plasticShapeFactorY;
		private IfcPositiveRatioMeasure plasticShapeFactorZ;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(shearAreaZ, ref ds.firstAttrib);
			IfcType.DebugType(shearAreaY, ref ds.firstAttrib);
			IfcType.DebugType(plasticShapeFactorY, ref ds.firstAttrib);
			IfcType.DebugType(plasticShapeFactorZ, ref ds.firstAttrib);
			// The End
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString() {
			return "IFCSTRUCTURALSTEELPROFILEPROPERTIES";
		}

		public IfcAreaMeasure ShearAreaZ { get { return shearAreaZ; } }

		public IfcAreaMeasure ShearAreaY { get { return shearAreaY; } }

		public IfcPositiveRatioMeasure PlasticShapeFactorY { get { return plasticShapeFactorY; } }

		public IfcPositiveRatioMeasure PlasticShapeFactorZ { get { return plasticShapeFactorZ; } }

		public override void ReadStep(IfcReadStruct rs) {
			// With nesting raised, IfcStructuralProfileProperties keeps Komma for its last measure
			// instead of KommaParen, because these attributes still follow.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			string attrib;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				shearAreaZ = new IfcAreaMeasure(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				shearAreaY = new IfcAreaMeasure(attrib);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				plasticShapeFactorY = new IfcPositiveRatioMeasure(attrib);
			// Only plasticShapeFactorZ can end the record, and only when this is the outermost
			// ReadStep; a deeper subclass would keep Komma here.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				plasticShapeFactorZ = new IfcPositiveRatioMeasure(attrib);
		}

	}

}
