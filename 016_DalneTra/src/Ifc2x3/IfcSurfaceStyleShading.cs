using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

using System;

namespace DalneTra.Ifc2x3 {
	/// <summary>
	/// IfcSurfaceStyleShading holds only SurfaceColour. IfcSurfaceStyleRendering extends it and
	/// reads this attribute first.
	/// </summary>
	public class IfcSurfaceStyleShading : IfcEntity {
		private IfcId surfaceColour;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			// SurfaceColour prints after the base output. The ")" is left to the outermost class.
			DebugIfcId(surfaceColour, ref ds.firstAttrib);

			if (ds.nesting == 0) {
				Console.WriteLine(")");
			}
		}

		public override string TypeString() {
			return "IFCSURFACESTYLESHADING";
		}

		/// <summary>
		/// The SurfaceColour defines the colour (brightness) of the surface by its diffuse reflectance.
		/// </summary>
		/// <value>IfcColourRgb(IfcId, null if not set)</value>
		public IfcId SurfaceColour { get { return surfaceColour; } }

		/// <summary>
		/// This method GetSurfaceColour() should be used to get the resulting instance of type IfcColourRgb, referenced by IfcId SurfaceColour.
		/// There is no explicit IfcColourRgb SurfaceColour in order to avoid cyclic data structures.
		/// </summary>
		/// <returns>the instance IfcColourRgb or null if there is no reference to it in the STEP file</returns>
		public IfcColourRgb GetSurfaceColour() {
			// Returns null when unset, or when the entity is not an IfcColourRgb.
			if (surfaceColour != null) {
				return ifcDB.GetEntity(surfaceColour.DbId) as IfcColourRgb;
			} else {
				return null;
			}
		}

		public override void ReadStep(IfcReadStruct rs) {
			RStepDelimiter del = RStepDelimiter.Komma;
			// When IfcSurfaceStyleRendering calls this method, nesting is above zero, so
			// SurfaceColour is read with a comma.
			if (rs.reader.nesting == 0) {
				del = RStepDelimiter.KommaParen;
			}
			// This member is mandatory (RStepOccurrence.Required)
			// This member is not an inverse relationship. (RStepDelimiter.Komma or RStepDelimiter.KommaParen)
			ReadNextIfcId(rs, RStepOccurrence.Required, del, ref surfaceColour);
		}

	}

}
