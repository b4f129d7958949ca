using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

using System;

namespace DalneTra.Ifc2x3 {
	/// <summary>
	/// Five attributes follow the IfcSolidModel ones: Directrix, Radius, optional InnerRadius,
	/// StartParam, EndParam.
	/// </summary>
	public class IfcSweptDiskSolid : IfcSolidModel {
		private IfcId directrix;
		private IfcPositiveLengthMeasure radius;
		private IfcPositiveLengthMeasure innerRadius;
		private IfcParameterValue startParam;
		private IfcParameterValue endParam;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			// Base attributes print without the closing ")". This class adds it when it is
			// outermost.
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugIfcId(directrix, ref ds.firstAttrib);
			// The print order must stay aligned with the read order below.
			IfcType.DebugType(radius, ref ds.firstAttrib);
			IfcType.DebugType(innerRadius, ref ds.firstAttrib);
			IfcType.DebugType(startParam, ref ds.firstAttrib);
			IfcType.DebugType(endParam, ref ds.firstAttrib);

			if (ds.nesting == 0) {
				Console.WriteLine(")");
			}
		}

		public override string TypeString() {
			return "IFCSWEPTDISKSOLID";
		}

		/// <summary>
		/// The directrix is a curve that serves as a directrix along which a circle is projected.
		/// </summary>
		/// <value>IfcCurve(IfcId, null if not set)</value>
		public IfcId Directrix { get { return directrix; } }

		/// <summary>
		/// This method GetDirectrix() should be used to get the resulting instance of type IfcCurve, referenced by IfcId Directrix.
		/// There is no explicit IfcCurve Directrix in order to avoid cyclic data structures.
		/// </summary>
		/// <returns>the instance IfcCurve or null if there is no reference to it in the STEP file</returns>
		public IfcCurve GetDirectrix() {
			// Returns null when unset, or when the entity is not an IfcCurve.
			if (directrix != null) {
				return ifcDB.GetEntity(directrix.DbId) as IfcCurve;
			} else {
				return null;
			}
		}

		/// <summary>
		/// The outside radius of the circle.
		/// </summary>
		/// <value>IfcPositiveLengthMeasure(_DOUBLE, null if not set)</value>
		public IfcPositiveLengthMeasure Radius { get { return radius; } }

		/// <summary>
		/// If not present or set, then the interior is empty. If provided, then InnerRadius defines the radius of a concentric hole (the tube will have constant wall thickness of Radius-InnerRadius).
		/// </summary>
		/// <value>IfcPositiveLengthMeasure(_DOUBLE, null if not set)</value>
		public IfcPositiveLengthMeasure InnerRadius { get { return innerRadius; } }

		/// <summary>
		/// The StartParam defines the parameter value of the directrix, at which the first circle is being projected. Thus, the portion of the directrix defined before the StartParam is not included in the profile.
		/// </summary>
		/// <value>IfcParameterValue(_DOUBLE, null if not set)</value>
		public IfcParameterValue StartParam { get { return startParam; } }

		/// <summary>
		/// The EndParam defines the parameter value of the directrix, at which the last circle is being projected. Thus, the portion of the directrix defined after the EndParam is not included in the profile. If EndParam has a smaller value than StartParam, the sense of the directrix is reversed, that is the negative direction is used.
		/// </summary>
		/// <value>IfcParameterValue(_DOUBLE, null if not set)</value>
		public IfcParameterValue EndParam { get { return endParam; } }

		public override void ReadStep(IfcReadStruct rs) {
			// Nesting is raised so that the base's last attribute is read with a comma.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			// This member is mandatory (RStepOccurrence.Required)
			// This member is not an inverse relationship. (RStepDelimiter.Komma or RStepDelimiter.KommaParen)
			ReadNextIfcId(rs, RStepOccurrence.Required, del, ref directrix);
			string attr;
			// This member is mandatory (RStepOccurrence.Required)
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out attr)) {
				radius = new IfcPositiveLengthMeasure(attr);
			}
			// This member is OPTIONAL (RStepOccurrence.Optional)
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out attr)) {
				innerRadius = new IfcPositiveLengthMeasure(attr);
			}
			// This member is mandatory (RStepOccurrence.Required)
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out attr)) {
				startParam = new IfcParameterValue(attr);
			}
			// Only EndParam, the fifth attribute, takes KommaParen, and only at the outermost
			// level.
			if (rs.reader.nesting == 0) {
				del = RStepDelimiter.KommaParen;
			}
			// This member is mandatory (RStepOccurrence.Required)
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out attr)) {
				// When EndParam is not returned, endParam stays null.
				endParam = new IfcParameterValue(attr);
			}
		}

	}

}
