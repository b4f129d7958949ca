using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

using System;

namespace DalneTra.Ifc2x3 {
	/// <summary>
	/// Four attributes follow the IfcSweptAreaSolid ones, in this order: Directrix, StartParam,
	/// EndParam, ReferenceSurface.
	/// </summary>
	public class IfcSurfaceCurveSweptAreaSolid : IfcSweptAreaSolid {
		private IfcId directrix;
		private IfcParameterValue startParam;
		private IfcParameterValue endParam;
		private IfcId referenceSurface;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			// Nesting is raised so that the base attributes print without the closing ")".
			base.DoDebug(ref ds);
			ds.nesting--;

			// The print order must match the order in which ReadStep reads the attributes.
			DebugIfcId(directrix, ref ds.firstAttrib);
			IfcType.DebugType(startParam, ref ds.firstAttrib);
			IfcType.DebugType(endParam, ref ds.firstAttrib);
			DebugIfcId(referenceSurface, ref ds.firstAttrib);

			if (ds.nesting == 0) {
				Console.WriteLine(")");
			}
		}

		public override string TypeString() {
			return "IFCSURFACECURVESWEPTAREASOLID";
		}

		/// <summary>
		/// Directrix is a curve that serves as a directrix along which the profile is projected. For each parameter value of the directrix (within the restriction of the StartParam and EndParam), one instance of the profile is included in the swept solid, unless it is modified by the ReferenceSurface attribute.
		/// </summary>
		/// <value>IfcCurve(IfcId, null if not set)</value>
		public IfcId Directrix { get { return directrix; } }

		/// <summary>
		/// This method GetDirectrix() should be used to get the resulting instance of type IfcCurve, referenced by IfcId Directrix.
		/// There is no explicit IfcCurve Directrix in order to avoid cyclic data structures.
		/// </summary>
		/// <returns>the instance IfcCurve or null if there is no reference to it in the STEP file</returns>
		public IfcCurve GetDirectrix() {
			// Returns null when the reference was never read. The cast also gives null if the
			// entity is not an IfcCurve.
			if (directrix != null) {
				return ifcDB.GetEntity(directrix.DbId) as IfcCurve;
			} else {
				return null;
			}
		}

		/// <summary>
		/// The StartParam defines the parameter value of the directrix, which defines the position of the first instance of the profile. The direction of increasing parameter value is taken to define the directrix from start to end.
		/// </summary>
		/// <value>IfcParameterValue(_DOUBLE, null if not set)</value>
		public IfcParameterValue StartParam { get { return startParam; } }

		/// <summary>
		/// The EndParam defines the parameter value of the directrix, which defines the position of the last instance of the profile. If EndParam has a smaller value than StartParam, then the swept solid will be created by going into the negative direction of the directrix.
		/// </summary>
		/// <value>IfcParameterValue(_DOUBLE, null if not set)</value>
		public IfcParameterValue EndParam { get { return endParam; } }

		/// <summary>
		/// The ReferenceSurface is a surface, which optionally defines an additional rotation of the profile. The profile will be rotated if the reference surface is different from the basis surface (IfcSurfaceOfLinearExtrusion) of the directrix.
		/// </summary>
		/// <value> IfcSurface(IfcId, null if not set)</value>
		public IfcId ReferenceSurface { get { return referenceSurface; } }

		/// <summary>
		/// GetReferenceSurface() should be used to get the resulting instance of type IfcSurface, referenced by IfcId ReferenceSurface.
		/// There is no explicit IfcSurface ReferenceSurface in order to avoid cyclic data structures.
		/// </summary>
		/// <returns>the instance IfcSurface or null if there is no reference to it in the STEP file</returns>
		public IfcSurface GetReferenceSurface() {
			// Returns null when the reference was never read. The cast also gives null if the
			// entity is not an IfcSurface.
			if (referenceSurface != null) {
				return ifcDB.GetEntity(referenceSurface.DbId) as IfcSurface;
			} else {
				return null;
			}
		}

		public override void ReadStep(IfcReadStruct rs) {
			// Nesting is raised so that IfcSweptAreaSolid reads its Position with a comma, because
			// this class's attributes come after it.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// Directrix, StartParam and EndParam are never last, so they always use a plain comma.
			RStepDelimiter del = RStepDelimiter.Komma;
			// This member is mandatory (RStepOccurrence.Required)
			// This member is not an inverse relationship. (RStepDelimiter.Komma or RStepDelimiter.KommaParen)
			ReadNextIfcId(rs, RStepOccurrence.Required, del, ref directrix);
			string attr;
			// This member is mandatory (RStepOccurrence.Required)
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out attr)) {
				// The parameter value is only assigned when the reader returns an attribute.
				// Otherwise startParam stays null.
				startParam = new IfcParameterValue(attr);
			}
			// This member is mandatory (RStepOccurrence.Required)
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out attr)) {
				endParam = new IfcParameterValue(attr);
			}
			// The delimiter switches only before ReferenceSurface, the final attribute. Moving
			// this block earlier would make the reader expect ")" too soon.
			if (rs.reader.nesting == 0) {
				del = RStepDelimiter.KommaParen;
			}
			// This member is mandatory (RStepOccurrence.Required)
			// This member is not an inverse relationship. (RStepDelimiter.Komma or RStepDelimiter.KommaParen)
			ReadNextIfcId(rs, RStepOccurrence.Required, del, ref referenceSurface);
		}

	}

}
