using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

using System;

namespace DalneTra.Ifc2x3 {
	/// <summary>
	/// IfcSurfaceStyleLighting holds four colour references. ReadStep does not call base.ReadStep,
	/// so these are the first attributes read.
	/// </summary>
	public class IfcSurfaceStyleLighting : IfcEntity {
		private IfcId diffuseTransmissionColour;
		private IfcId diffuseReflectionColour;
		private IfcId transmissionColour;
		private IfcId reflectanceColour;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			// Base output is printed before the four colour references, in the same order in which
			// ReadStep reads them.
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugIfcId(diffuseTransmissionColour, ref ds.firstAttrib);
			DebugIfcId(diffuseReflectionColour, ref ds.firstAttrib);
			DebugIfcId(transmissionColour, ref ds.firstAttrib);
			DebugIfcId(reflectanceColour, ref ds.firstAttrib);

			if (ds.nesting == 0) {
				Console.WriteLine(")");
			}
		}

		public override string TypeString() {
			return "IFCSURFACESTYLELIGHTING";
		}

		/// <summary>
		/// The DiffuseTransmissionColour is the colour applied for diffuse transmission.
		/// </summary>
		/// <value>IfcColourRgb(IfcId, null if not set)</value>
		public IfcId DiffuseTransmissionColour { get { return diffuseTransmissionColour; } }

		/// <summary>
		/// This method GetDiffuseTransmissionColour() should be used to get the resulting instance of type IfcColourRgb, referenced by IfcId DiffuseTransmissionColour.
		/// There is no explicit IfcColourRgb DiffuseTransmissionColour in order to avoid cyclic data structures.
		/// </summary>
		/// <returns>the instance IfcColourRgb or null if there is no reference to it in the STEP file</returns>
		public IfcColourRgb GetDiffuseTransmissionColour() {
			// Returns null when the reference is unset, or when it resolves to something other
			// than an IfcColourRgb.
			if (diffuseTransmissionColour != null) {
				return ifcDB.GetEntity(diffuseTransmissionColour.DbId) as IfcColourRgb;
			} else {
				return null;
			}
		}

		/// <summary>
		/// The DiffuseReflectionColour is the colour applied for diffuse reflectance.
		/// </summary>
		/// <value>IfcColourRgb(IfcId, null if not set)</value>
		public IfcId DiffuseReflectionColour { get { return diffuseReflectionColour; } }

		/// <summary>
		/// This method GetDiffuseReflectionColour() should be used to get the resulting instance of type IfcColourRgb, referenced by IfcId DiffuseReflectionColour.
		/// There is no explicit IfcColourRgb DiffuseReflectionColour in order to avoid cyclic data structures.
		/// </summary>
		/// <returns>the instance IfcColourRgb or null if there is no reference to it in the STEP file</returns>
		public IfcColourRgb GetDiffuseReflectionColour() {
			// Returns null when the reference is unset, or when it resolves to something other
			// than an IfcColourRgb.
			if (diffuseReflectionColour != null) {
				return ifcDB.GetEntity(diffuseReflectionColour.DbId) as IfcColourRgb;
			} else {
				return null;
			}
		}

		/// <summary>
		/// The TransmissionColour is the colour applied for transmission.
		/// </summary>
		/// <value>IfcColourRgb(IfcId, null if not set)</value>
		public IfcId TransmissionColour { get { return transmissionColour; } }

		/// <summary>
		/// This method GetTransmissionColour() should be used to get the resulting instance of type IfcColourRgb, referenced by IfcId TransmissionColour.
		/// There is no explicit IfcColourRgb TransmissionColour in order to avoid cyclic data structures.
		/// </summary>
		/// <returns>the instance IfcColourRgb or null if there is no reference to it in the STEP file</returns>
		public IfcColourRgb GetTransmissionColour() {
			// Returns null when the reference is unset, or when it resolves to something other
			// than an IfcColourRgb.
			if (transmissionColour != null) {
				return ifcDB.GetEntity(transmissionColour.DbId) as IfcColourRgb;
			} else {
				return null;
			}
		}

		/// <summary>
		/// The ReflectanceColour is the colour applied for reflectance.
		/// </summary>
		/// <value>IfcColourRgb(IfcId, null if not set)</value>
		public IfcId ReflectanceColour { get { return reflectanceColour; } }

		/// <summary>
		/// This method GetReflectanceColour() should be used to get the resulting instance of type IfcColourRgb, referenced by IfcId ReflectanceColour.
		/// There is no explicit IfcColourRgb ReflectanceColour in order to avoid cyclic data structures.
		/// </summary>
		/// <returns>the instance IfcColourRgb or null if there is no reference to it in the STEP file</returns>
		public IfcColourRgb GetReflectanceColour() {
			// Returns null when the reference is unset, or when it resolves to something other
			// than an IfcColourRgb.
			if (reflectanceColour != null) {
				return ifcDB.GetEntity(reflectanceColour.DbId) as IfcColourRgb;
			} else {
				return null;
			}
		}

		public override void ReadStep(IfcReadStruct rs) {
			// The first three references are never last, so they always use a plain comma.
			RStepDelimiter del = RStepDelimiter.Komma;
			// This member is mandatory (RStepOccurrence.Required)
			// This member is not an inverse relationship. (RStepDelimiter.Komma or RStepDelimiter.KommaParen)
			ReadNextIfcId(rs, RStepOccurrence.Required, del, ref diffuseTransmissionColour);
			// This member is mandatory (RStepOccurrence.Required)
			// This member is not an inverse relationship. (RStepDelimiter.Komma or RStepDelimiter.KommaParen)
			ReadNextIfcId(rs, RStepOccurrence.Required, del, ref diffuseReflectionColour);
			// This member is mandatory (RStepOccurrence.Required)
			// This member is not an inverse relationship. (RStepDelimiter.Komma or RStepDelimiter.KommaParen)
			ReadNextIfcId(rs, RStepOccurrence.Required, del, ref transmissionColour);
			// Only ReflectanceColour, the fourth reference, can close the entity, so the delimiter
			// changes here and not before.
			if (rs.reader.nesting == 0) {
				del = RStepDelimiter.KommaParen;
			}
			// This member is mandatory (RStepOccurrence.Required)
			// This member is not an inverse relationship. (RStepDelimiter.Komma or RStepDelimiter.KommaParen)
			ReadNextIfcId(rs, RStepOccurrence.Required, del, ref reflectanceColour);
		}

	}

}
