/*
 * A varying-thickness surface member. After the IfcStructuralSurfaceMember attributes it reads a
 * list of thickness measures and a required reference to a shape aspect. ReadStep and DoDebug
 * handle both, and GetVaryingThicknessLocation resolves the reference through ifcDB. TransferData
 * passes through the base and closes the entity at nesting 0.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
	public class IfcStructuralSurfaceMemberVarying : IfcStructuralSurfaceMember {
		private ListOf_IfcPositiveLengthMeasure_2_n subsequentThickness;
		private IfcId varyingThicknessLocation;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// List items track their separators with their own flag, apart from ds.firstAttrib,
			// which DebugListOpen uses for the list as one attribute.
			bool comma = true;
			if (IfcEntity.DebugListOpen(SubsequentThickness, ref ds.firstAttrib)) {
				foreach (IfcPositiveLengthMeasure entity in SubsequentThickness)
					IfcType.DebugType(entity, ref comma);
				Console.Write(")");
			}
			DebugIfcId(varyingThicknessLocation, ref ds.firstAttrib);
			// The End
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString() {
			return "IFCSTRUCTURALSURFACEMEMBERVARYING";
		}

		public ListOf_IfcPositiveLengthMeasure_2_n SubsequentThickness { get { return subsequentThickness; } }

		public IfcId VaryingThicknessLocation { get { return varyingThicknessLocation; } }

		/// <summary>
		/// Returns null for an absent id, or when the looked-up entity is not an IfcShapeAspect.
		/// </summary>
		public IfcShapeAspect GetVaryingThicknessLocation() {
			if (varyingThicknessLocation != null)
				return ifcDB.GetEntity(varyingThicknessLocation.DbId) as IfcShapeAspect;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			string attrib;
			// The list is built only when its opening is read. Each element is read up to a comma
			// or closing parenthesis, and the loop stops when ReadAttrib sets end, so an element
			// that reads as absent is not added.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
				subsequentThickness = new ListOf_IfcPositiveLengthMeasure_2_n();
				bool end = false;
				while (!end) {
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out attrib, ref end))
						subsequentThickness.Add(new IfcPositiveLengthMeasure(attrib));
				}
				rs.reader.ReadListEnd(delim);
			}
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			// The location is the last attribute, so it uses KommaParen when this is the outermost
			// ReadStep.
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref varyingThicknessLocation);
		}

		public override void TransferData(IfcTransfer ts) {
			if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) return; }
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

	}

}
