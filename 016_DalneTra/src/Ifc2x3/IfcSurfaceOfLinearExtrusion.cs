using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

using System;

namespace DalneTra.Ifc2x3 {
	/// <summary>
	/// Two attributes follow the IfcSweptSurface ones: the ExtrudedDirection reference, then Depth.
	/// </summary>
	public class IfcSurfaceOfLinearExtrusion : IfcSweptSurface {
		private IfcId extrudedDirection;
		private IfcLengthMeasure depth;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			// The base attributes print first, without the closing ")", because nesting is raised.
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugIfcId(extrudedDirection, ref ds.firstAttrib);
			IfcType.DebugType(depth, ref ds.firstAttrib);

			if (ds.nesting == 0) {
				Console.WriteLine(")");
			}
		}

		public override string TypeString() {
			return "IFCSURFACEOFLINEAREXTRUSION";
		}

		/// <summary>
		/// This direction specifies the direction of the extrusion and is given in the local coordinate system of the surface (not the coordinate system in which the surface is placed).
		/// </summary>
		/// <value>IfcDirection(IfcId, null if not set)</value>
		public IfcId ExtrudedDirection { get { return extrudedDirection; } }

		/// <summary>
		/// This method GetExtrudedDirection() should be used to get the resulting instance of type IfcDirection, referenced by IfcId ExtrudedDirection.
		/// There is no explicit IfcDirection ExtrudedDirection in order to avoid cyclic data structures.
		/// </summary>
		/// <returns>the instance IfcDirection or null if there is no reference to it in the STEP file</returns>
		public IfcDirection GetExtrudedDirection() {
			// Returns null when unset, or when the id does not resolve to an IfcDirection.
			if (extrudedDirection != null) {
				return ifcDB.GetEntity(extrudedDirection.DbId) as IfcDirection;
			} else {
				return null;
			}
		}

		/// <summary>
		/// The length to which the curve is extruded along the direction vector.
		/// </summary>
		/// <value>IfcLengthMeasure(_DOUBLE, null if not set)</value>
		public IfcLengthMeasure Depth { get { return depth; } }

		public override void ReadStep(IfcReadStruct rs) {
			// Nesting is raised so the base reads all its attributes as non-final.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			// This member is mandatory (RStepOccurrence.Required)
			// This member is not an inverse relationship. (RStepDelimiter.Komma or RStepDelimiter.KommaParen)
			ReadNextIfcId(rs, RStepOccurrence.Required, del, ref extrudedDirection);
			// Depth is the last attribute, so only it gets KommaParen, and only when this class is
			// outermost.
			if (rs.reader.nesting == 0) {
				del = RStepDelimiter.KommaParen;
			}
			string attr;
			// This member is mandatory (RStepOccurrence.Required)
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out attr)) {
				// When no attribute is returned, depth stays null.
				depth = new IfcLengthMeasure(attr);
			}
		}

	}

}
