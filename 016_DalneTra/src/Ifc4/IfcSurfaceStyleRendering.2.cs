/*
 * Extends surface shading with rendering parameters: five optional colour-or-factor selects, an
 * optional specular highlight select and a required reflectance method enum. These are read after
 * the inherited IfcSurfaceStyleShading attributes, the surface colour and transparency. Each
 * select attribute is read as either an entity reference or a named typed value and is wrapped in
 * its select class. DoDebug prints them through DebugSelect in the same order they are read.
 */
using System;
using DalneTra.Core;
using DalneTra.Root;
using DalneTra.Step;

//ENTITY         URSE   Card
//IfcSurfaceStyleShading 	x 	...  ( supertype onward: SUBTYPE OF (IfcSurfaceStyleShading); )
// +- IfcSurfaceStyleRendering 	x 	...  ( own attr: DiffuseColour (IfcColourOrFactor),     TransmissionColour (IfcColourOrFactor),     DiffuseTransmissionColour (IfcColourOrFactor),     ReflectionColour (IfcColourOrFactor),     SpecularColour (IfcColourOrFactor),     SpecularHighlight (IfcSpecularHighlightSelect),     ReflectanceMethod (IfcReflectanceMethodEnum))



namespace DalneTra.Ifc4  {
	public class IfcSurfaceStyleRendering: IfcSurfaceStyleShading {

		private IfcColourOrFactor diffuseColour;
		private IfcColourOrFactor transmissionColour;
		private IfcColourOrFactor diffuseTransmissionColour;
		private IfcColourOrFactor reflectionColour;
		private IfcColourOrFactor specularColour;
		private IfcSpecularHighlightSelect specularHighlight;
		private Enums.IfcReflectanceMethodEnum reflectanceMethod;
		public override void DoDebug(ref IfcEntity.DebugStruct ds) 
		{
			ds.nesting++;
			// base.DoDebug prints the inherited shading attributes first. Raising nesting
			// beforehand keeps the base from printing the closing parenthesis.
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugSelect(diffuseColour, ref ds.firstAttrib);
			DebugSelect(transmissionColour, ref ds.firstAttrib);
			DebugSelect(diffuseTransmissionColour, ref ds.firstAttrib);
			DebugSelect(reflectionColour, ref ds.firstAttrib);
			DebugSelect(specularColour, ref ds.firstAttrib);
			DebugSelect(specularHighlight, ref ds.firstAttrib);
			DebugEnum(reflectanceMethod.ToString("G"), ref ds.firstAttrib); // Enum-Values can not have camelHumps. They're up to now all upper case. So .ToString("G") is sufficient for us. No need for camelCaseConversion.

			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCSURFACESTYLERENDERING";
		}

		public IfcColourOrFactor DiffuseColour { get { return diffuseColour; } }
		public IfcColourOrFactor TransmissionColour { get { return transmissionColour; } }
		public IfcColourOrFactor DiffuseTransmissionColour { get { return diffuseTransmissionColour; } }
		public IfcColourOrFactor ReflectionColour { get { return reflectionColour; } }
		public IfcColourOrFactor SpecularColour { get { return specularColour; } }
		public IfcSpecularHighlightSelect SpecularHighlight { get { return specularHighlight; } }
		public Enums.IfcReflectanceMethodEnum ReflectanceMethod { get { return reflectanceMethod; } }

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// Each out variable needs its own name because an out declaration in an if condition
			// stays in scope for the rest of the method. A select that is not present leaves its
			// field unset.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase val))
				diffuseColour = new IfcColourOrFactor(val);
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase val2))
				transmissionColour = new IfcColourOrFactor(val2);
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase val3))
				diffuseTransmissionColour = new IfcColourOrFactor(val3);
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase val4))
				reflectionColour = new IfcColourOrFactor(val4);
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase val5))
				specularColour = new IfcColourOrFactor(val5);
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase val6))
				specularHighlight = new IfcSpecularHighlightSelect(val6);
			// The switch to KommaParen happens only here because the reflectance enum is the last
			// attribute. The six selects before it are always followed by a comma.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			string val7;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out val7)) {
				Enums.IfcReflectanceMethodEnum valParsed;
				// The TryParse result is not checked. TryParse sets its out argument to the
				// default on failure, so text that matches no enum member leaves reflectanceMethod
				// at the enum's default value.
				Enum.TryParse(val7, out valParsed);
				reflectanceMethod  = valParsed;
			}
		}

	} // class IfcSurfaceStyleRendering


} // namespace
