using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

using System;

namespace DalneTra.Ifc2x3 {
	/// <summary>
	/// Eight rendering attributes follow SurfaceColour from IfcSurfaceStyleShading. The colour
	/// attributes are selects that hold either a colour id or a normalised ratio factor.
	/// </summary>
	public class IfcSurfaceStyleRendering : IfcSurfaceStyleShading {
		private IfcNormalisedRatioMeasure transparency;
		private IfcColourOrFactor diffuseColour;
		private IfcColourOrFactor transmissionColour;
		private IfcColourOrFactor diffuseTransmissionColour;
		private IfcColourOrFactor reflectionColour;
		private IfcColourOrFactor specularColour;
		private IfcSpecularHighlightSelect specularHighlight;
		private DalneTra.Ifc2x3.Enums.IfcReflectanceMethodEnum reflectanceMethod;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			// Nesting is raised so that the SurfaceColour from the base prints without closing the
			// entity.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			// The print order matches the read order: transparency, five colours, highlight, then
			// the enum.
			IfcType.DebugType(transparency, ref ds.firstAttrib);
			DebugSelect(diffuseColour, ref ds.firstAttrib);
			DebugSelect(transmissionColour, ref ds.firstAttrib);
			DebugSelect(diffuseTransmissionColour, ref ds.firstAttrib);
			DebugSelect(reflectionColour, ref ds.firstAttrib);
			DebugSelect(specularColour, ref ds.firstAttrib);
			DebugSelect(specularHighlight, ref ds.firstAttrib);
			IfcEntity.DebugEnum(reflectanceMethod.ToString("G"), ref ds.firstAttrib);

			if (ds.nesting == 0) {
				Console.WriteLine(")");
			}
		}

		public override string TypeString() {
			return "IFCSURFACESTYLERENDERING";
		}

		/// <summary>
		/// The Transparency factor visualizes the intransparency (0.0) to full transparency (1.0) of the surface expected when being rendered. Partial transparencies are indicated with values between the bounds.
		/// </summary>
		/// <value>IfcNormalisedRatioMeasure(_DOUBLE, null if not set)</value>
		public IfcNormalisedRatioMeasure Transparency { get { return transparency; } }

		/// <summary>
		/// The DiffuseColour defines the colour (brightness) of the surface by its diffuse reflectance.
		/// </summary>
		/// <value>IfcColourOrFactor(IfcId, IfcNormalisedRatioMeasure, null if not set)</value>
		public IfcColourOrFactor DiffuseColour { get { return diffuseColour; } }

		/// <summary>
		/// The TransmissionColour defines the surface colour seen through the transparent surface.
		/// </summary>
		/// <value>IfcColourOrFactor(IfcId, IfcNormalisedRatioMeasure, null if not set)</value>
		public IfcColourOrFactor TransmissionColour { get { return transmissionColour; } }

		/// <summary>
		/// The DiffuseTransmissionColour defines the surface colour (brightness) of the transparent surface element.
		/// </summary>
		/// <value>IfcColourOrFactor(IfcId, IfcNormalisedRatioMeasure, null if not set)</value>
		public IfcColourOrFactor DiffuseTransmissionColour { get { return diffuseTransmissionColour; } }

		/// <summary>
		/// The ReflectionColour defines the surface colour (reflectivity) that can be seen on the surface (mix with the specular reflectance changes the colour of the reflection)
		/// </summary>
		/// <value>IfcColourOrFactor(IfcId, IfcNormalisedRatioMeasure, null if not set)</value>
		public IfcColourOrFactor ReflectionColour { get { return reflectionColour; } }

		/// <summary>
		/// The SpecularColour defines the surface colour (brightness) of the specular highlight.
		/// </summary>
		/// <value>IfcColourOrFactor(IfcId, IfcNormalisedRatioMeasure, null if not set)</value>
		public IfcColourOrFactor SpecularColour { get { return specularColour; } }

		/// <summary>
		/// The SpecularHighlight attribute defines the exponent in the Phong formula that controls specular reflection.
		/// </summary>
		public IfcSpecularHighlightSelect SpecularHighlight { get { return specularHighlight; } }

		/// <summary>
		/// Optional attribute that indicates (with its included enumeration values) how a reflectance vector is computed within a shading technique. The reflection vector is reflected off this surface and is used to determine what color and intensity of light is seen at a point. The enumerations might lead to an additional renderer data, which need to be included within the renderer file format.
		/// </summary>
		/// <value> IfcReflectanceMethodEnum(_ENUM)</value>
		public DalneTra.Ifc2x3.Enums.IfcReflectanceMethodEnum ReflectanceMethod { get { return reflectanceMethod; } }

		public override void ReadStep(IfcReadStruct rs) {
			// Nesting is raised so that IfcSurfaceStyleShading reads SurfaceColour with a plain
			// comma, because eight more attributes follow it.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			string attr;
			// This member is OPTIONAL (RStepOccurrence.Optional)
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out attr)) {
				transparency = new IfcNormalisedRatioMeasure(attr);
			}
			// This member is OPTIONAL (RStepOccurrence.Optional)
			IfcBase selValue;
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, del, out selValue)) {
				diffuseColour = new IfcColourOrFactor(selValue);
			}
			// This member is OPTIONAL (RStepOccurrence.Optional)
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, del, out selValue)) {
				transmissionColour = new IfcColourOrFactor(selValue);
			}
			// This member is OPTIONAL (RStepOccurrence.Optional)
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, del, out selValue)) {
				diffuseTransmissionColour = new IfcColourOrFactor(selValue);
			}
			// This member is OPTIONAL (RStepOccurrence.Optional)
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, del, out selValue)) {
				reflectionColour = new IfcColourOrFactor(selValue);
			}
			// This member is OPTIONAL (RStepOccurrence.Optional)
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, del, out selValue)) {
				specularColour = new IfcColourOrFactor(selValue);
			}
			// This member is OPTIONAL (RStepOccurrence.Optional)
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, del, out selValue)) {
				specularHighlight = new IfcSpecularHighlightSelect(selValue);
			}
			// ReflectanceMethod is the only required attribute here and also the last, so it alone
			// can take KommaParen.
			if (rs.reader.nesting == 0) {
				del = RStepDelimiter.KommaParen;
			}
			// This member is mandatory (RStepOccurrence.Required)
			// No inverse relationship
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out attr)) {
				// A failed parse leaves reflectanceMethod at its default member.
				Enum.TryParse(attr, out reflectanceMethod);
			}
		}

	}

}
