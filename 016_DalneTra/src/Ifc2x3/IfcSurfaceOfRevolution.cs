using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

using System;

namespace DalneTra.Ifc2x3 {
	/// <summary>
	/// Only one attribute, AxisPosition, follows the IfcSweptSurface ones.
	/// </summary>
	public class IfcSurfaceOfRevolution : IfcSweptSurface {
		private IfcId axisPosition;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			// Nesting stays raised during the base call so that only this class prints ")".
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugIfcId(axisPosition, ref ds.firstAttrib);

			if (ds.nesting == 0) {
				Console.WriteLine(")");
			}
		}

		public override string TypeString() {
			return "IFCSURFACEOFREVOLUTION";
		}

		/// <summary>
		/// The AxisPosition specifies the position and orientation of the axis of revolution. The axis of revolution is always the Z axis.  The curve shall lie on the X axis of the AxisPosition coordinate system.
		/// </summary>
		/// <value>IfcAxis1Placement(IfcId, null if not set)</value>
		public IfcId AxisPosition { get { return axisPosition; } }

		/// <summary>
		/// This method GetAxisPosition() should be used to get the resulting instance of type IfcAxis1Placement, referenced by IfcId AxisPosition.
		/// There is no explicit IfcAxis1Placement AxisPosition in order to avoid cyclic data structures.
		/// </summary>
		/// <returns>the instance IfcAxis1Placement or null if there is no reference to it in the STEP file</returns>
		public IfcAxis1Placement GetAxisPosition() {
			// Returns null when unset, or when the entity is not an IfcAxis1Placement.
			if (axisPosition != null) {
				return ifcDB.GetEntity(axisPosition.DbId) as IfcAxis1Placement;
			} else {
				return null;
			}
		}

		public override void ReadStep(IfcReadStruct rs) {
			// Nesting is raised so that the base reads its final attribute with a comma.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			// AxisPosition is the only attribute and therefore the last one, so the delimiter is
			// set before it is read.
			if (rs.reader.nesting == 0) {
				del = RStepDelimiter.KommaParen;
			}
			// This member is mandatory (RStepOccurrence.Required)
			// This member is not an inverse relationship. (RStepDelimiter.Komma or RStepDelimiter.KommaParen)
			ReadNextIfcId(rs, RStepOccurrence.Required, del, ref axisPosition);
		}

	}

}
