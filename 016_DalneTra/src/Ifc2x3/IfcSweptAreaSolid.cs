using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

using System;

namespace DalneTra.Ifc2x3 {
	/// <summary>
	/// SweptArea and Position follow the IfcSolidModel attributes. Subclasses append their own
	/// attributes after Position.
	/// </summary>
	public class IfcSweptAreaSolid : IfcSolidModel {
		private IfcId sweptArea;
		private IfcId position;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugIfcId(sweptArea, ref ds.firstAttrib);
			DebugIfcId(position, ref ds.firstAttrib);

			// When this class is outermost, it prints " ... " where other classes print ")".
			if (ds.nesting == 0) {
				Console.WriteLine(" ... ");
			}
		}

		public override string TypeString() {
			return "IFCSWEPTAREASOLID";
		}

		/// <summary>
		/// The profile that defines the swept area.
		/// </summary>
		/// <value>IfcProfileDef(IfcId, null if not set)</value>
		public IfcId SweptArea { get { return sweptArea; } }

		/// <summary>
		/// This method GetSweptArea() should be used to get the resulting instance of type IfcProfileDef, referenced by IfcId SweptArea.
		/// There is no explicit IfcProfileDef SweptArea in order to avoid cyclic data structures.
		/// </summary>
		/// <returns>the instance IfcProfileDef or null if there is no reference to it in the STEP file</returns>
		public IfcProfileDef GetSweptArea() {
			// Returns null when unset, or when the entity is not an IfcProfileDef.
			if (sweptArea != null) {
				return ifcDB.GetEntity(sweptArea.DbId) as IfcProfileDef;
			} else {
				return null;
			}
		}

		/// <summary>
		/// Position of the profile within the object's coordinate system, prior to the sweeping operation. It locates the profile curve coordinate system (2D) within the 3D space. The standard rule for choosing the origin and the X/Y axes of the profile coordinate systems applies to profiles given in 2 and 3 dimension in a three-dimensional space.
		/// The profile plane must not be parallel to the local X-axis of position. For ease of use in geometric calculations, the profile plane should not be parallel to the local Y-axis of position.
		/// </summary>
		/// <value>IfcAxis2Placement3D(IfcId, null if not set)</value>
		public IfcId Position { get { return position; } }

		/// <summary>
		/// This method GetPosition() should be used to get the resulting instance of type IfcAxis2Placement3D, referenced by IfcId Position.
		/// There is no explicit IfcAxis2Placement3D Position in order to avoid cyclic data structures.
		/// </summary>
		/// <returns>the instance IfcAxis2Placement3D or null if there is no reference to it in the STEP file</returns>
		public IfcAxis2Placement3D GetPosition() {
			// Returns null when unset, or when the entity is not an IfcAxis2Placement3D.
			if (position != null) {
				return ifcDB.GetEntity(position.DbId) as IfcAxis2Placement3D;
			} else {
				return null;
			}
		}

		public override void ReadStep(IfcReadStruct rs) {
			// Nesting is raised so that the base reads its attributes as non-final.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			// This member is mandatory (RStepOccurrence.Required)
			// This member is not an inverse relationship. (RStepDelimiter.Komma or RStepDelimiter.KommaParen)
			ReadNextIfcId(rs, RStepOccurrence.Required, del, ref sweptArea);
			// When a subclass such as IfcSurfaceCurveSweptAreaSolid calls this, nesting is above
			// zero and Position keeps a comma. Otherwise Position closes the entity.
			if (rs.reader.nesting == 0) {
				del = RStepDelimiter.KommaParen;
			}
			// This member is mandatory (RStepOccurrence.Required)
			// This member is not an inverse relationship. (RStepDelimiter.Komma or RStepDelimiter.KommaParen)
			ReadNextIfcId(rs, RStepOccurrence.Required, del, ref position);
		}

	}

}
