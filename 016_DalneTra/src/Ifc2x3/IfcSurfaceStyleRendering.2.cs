/*
 * Reads the full rendering description of a surface style on top of the surface colour held by
 * IfcSurfaceStyleShading. ReadStep first lets the shading base read its attribute. It then reads a
 * transparency ratio, five colour-or-factor selects, a specular highlight select and a required
 * reflectance method enum, in that order. DoDebug prints them in the same order after the base
 * output. Each select is stored as a wrapper built from the IfcBase value that
 * ReadNextIfcIdOrNamedType returned.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSurfaceStyleRendering : IfcSurfaceStyleShading
    {
        // From: IfcSurfaceStyleRendering : IFCSURFACESTYLERENDERING
        // Attributes
        private IfcNormalisedRatioMeasure transparency;
        private IfcColourOrFactor diffuseColour;
        private IfcColourOrFactor transmissionColour;
        private IfcColourOrFactor diffuseTransmissionColour;
        private IfcColourOrFactor reflectionColour;
        private IfcColourOrFactor specularColour;
        private IfcSpecularHighlightSelect specularHighlight;
        /// <summary>
        /// Filled through Enum.TryParse, so an unrecognised name leaves this at the enum's default
        /// member.
        /// </summary>
        private IfcReflectanceMethodEnum reflectanceMethod;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(transparency, ref ds.firstAttrib);
            DebugSelect(diffuseColour, ref ds.firstAttrib);
            DebugSelect(transmissionColour, ref ds.firstAttrib);
            DebugSelect(diffuseTransmissionColour, ref ds.firstAttrib);
            DebugSelect(reflectionColour, ref ds.firstAttrib);
            DebugSelect(specularColour, ref ds.firstAttrib);
            DebugSelect(specularHighlight, ref ds.firstAttrib);
            // The "G" format prints the enum member's name, or its number when the value matches
            // no member.
            DebugEnum(reflectanceMethod.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting==0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSURFACESTYLERENDERING";
        }

        public IfcNormalisedRatioMeasure Transparency { get { return transparency; } }
        public IfcColourOrFactor DiffuseColour { get { return diffuseColour; } }
        public IfcColourOrFactor TransmissionColour { get { return transmissionColour; } }
        public IfcColourOrFactor DiffuseTransmissionColour { get { return diffuseTransmissionColour; } }
        public IfcColourOrFactor ReflectionColour { get { return reflectionColour; } }
        public IfcColourOrFactor SpecularColour { get { return specularColour; } }
        public IfcSpecularHighlightSelect SpecularHighlight { get { return specularHighlight; } }
        public IfcReflectanceMethodEnum ReflectanceMethod { get { return reflectanceMethod; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting makes IfcSurfaceStyleShading.ReadStep end its surfaceColour with a
            // plain comma instead of KommaParen, since this class's attributes continue the same
            // entity.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string attrib)) transparency = new IfcNormalisedRatioMeasure(attrib);
            // Each select field is set only when a value was present. An absent optional value
            // leaves the field null, and its property then returns null.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase selectOrWrappedValue)) diffuseColour = new IfcColourOrFactor(selectOrWrappedValue);
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out selectOrWrappedValue)) transmissionColour = new IfcColourOrFactor(selectOrWrappedValue);
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out selectOrWrappedValue)) diffuseTransmissionColour = new IfcColourOrFactor(selectOrWrappedValue);
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out selectOrWrappedValue)) reflectionColour = new IfcColourOrFactor(selectOrWrappedValue);
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out selectOrWrappedValue)) specularColour = new IfcColourOrFactor(selectOrWrappedValue);
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out selectOrWrappedValue)) specularHighlight = new IfcSpecularHighlightSelect(selectOrWrappedValue);
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            // If ReadNextEnum returns false, the TryParse is skipped and reflectanceMethod keeps
            // its current value, which is the enum default for a newly created entity.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib)) Enum.TryParse(attrib, out reflectanceMethod);
        }
    }
}
