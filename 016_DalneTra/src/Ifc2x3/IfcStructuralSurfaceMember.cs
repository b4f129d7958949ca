/*
 * Adds a required surface type enum and an optional positive thickness to IfcStructuralMember.
 * Read, debug output and transfer each run the base first with nesting raised, then handle these
 * two attributes. At nesting 0, debug output and transfer also close the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
	public class IfcStructuralSurfaceMember : IfcStructuralMember {
		private IfcStructuralSurfaceTypeEnum predefinedType;
		private IfcPositiveLengthMeasure thickness;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(thickness, ref ds.firstAttrib);
			// The End
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString() {
			return "IFCSTRUCTURALSURFACEMEMBER";
		}

		public IfcStructuralSurfaceTypeEnum PredefinedType { get { return predefinedType; } }

		public IfcPositiveLengthMeasure Thickness { get { return thickness; } }

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			string attrib;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out attrib))
				Enum.TryParse(attrib, out predefinedType);
			// Read as IfcStructuralSurfaceMember, nesting is 0 here and thickness ends the record.
			// Read through IfcStructuralSurfaceMemberVarying, nesting is 1 and two more attributes
			// follow.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				thickness = new IfcPositiveLengthMeasure(attrib);
		}

		public override void TransferData(IfcTransfer ts) {
			if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) return; }
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// Attributes
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcStructuralSurfaceTypeEnum.not_set)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			IfcBase.TypeTransferData(ts, thickness, "Thickness");
			if (ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

	}

}
