/*
 * Extends the shading style with five colour-or-factor values, a specular highlight value and a
 * required reflectance enumeration. ReadStep calls the shading base first, with the nesting
 * counter raised so that the base's last attribute keeps a comma delimiter, then reads its own
 * seven attributes in record order. Each select value is read as either an entity id or a named
 * typed value and then wrapped; DoDebug prints them in the same order.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4 {
    // TYPE: IfcSurfaceStyleRendering
    public class IfcSurfaceStyleRendering : IfcSurfaceStyleShading {

        /// <summary>
        /// A field is assigned only after a successful read, so an absent optional attribute leaves
        /// it untouched.
        /// </summary>
        private IfcColourOrFactor diffuseColour;
        private IfcColourOrFactor transmissionColour;
        private IfcColourOrFactor diffuseTransmissionColour;
        private IfcColourOrFactor reflectionColour;
        private IfcColourOrFactor specularColour;
        private IfcSpecularHighlightSelect specularHighlight;
        private Enums.IfcReflectanceMethodEnum reflectanceMethod;

        /// <summary>
        /// Base output is printed first with nesting raised, so the shading base does not close the
        /// line; the closing parenthesis comes only at nesting 0.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(diffuseColour, ref ds.firstAttrib);
            DebugSelect(transmissionColour, ref ds.firstAttrib);
            DebugSelect(diffuseTransmissionColour, ref ds.firstAttrib);
            DebugSelect(reflectionColour, ref ds.firstAttrib);
            DebugSelect(specularColour, ref ds.firstAttrib);
            DebugSelect(specularHighlight, ref ds.firstAttrib);
            IfcEntity.DebugEnum(reflectanceMethod.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
         }

        public override string TypeString() {
            return "IFCSURFACESTYLERENDERING";
        }

        public IfcColourOrFactor DiffuseColour {
            get { return diffuseColour; }
        }

        public IfcColourOrFactor TransmissionColour {
            get { return transmissionColour; }
        }

        public IfcColourOrFactor DiffuseTransmissionColour {
            get { return diffuseTransmissionColour; }
        }

        public IfcColourOrFactor ReflectionColour {
            get { return reflectionColour; }
        }

        public IfcColourOrFactor SpecularColour {
            get { return specularColour; }
        }

        public IfcSpecularHighlightSelect SpecularHighlight {
            get { return specularHighlight; }
        }

        public Enums.IfcReflectanceMethodEnum ReflectanceMethod {
            get { return reflectanceMethod; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // One temporary is reused for all six reads; each out call overwrites it before it is
            // wrapped.
            DalneTra.Core.IfcBase temp_0;
            // Six select attributes come before the enum, so all of them use the plain comma
            // delimiter.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out temp_0)) {
                diffuseColour = new IfcColourOrFactor(temp_0);
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out temp_0)) {
                transmissionColour = new IfcColourOrFactor(temp_0);
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out temp_0)) {
                diffuseTransmissionColour = new IfcColourOrFactor(temp_0);
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out temp_0)) {
                reflectionColour = new IfcColourOrFactor(temp_0);
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out temp_0)) {
                specularColour = new IfcColourOrFactor(temp_0);
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out temp_0)) {
                specularHighlight = new IfcSpecularHighlightSelect(temp_0);
            }
            // The reflectance enum is the last attribute, so only it may carry KommaParen, and
            // only when this class is outermost.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            string stringValue;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out stringValue)) {
                // An unrecognised value leaves the enum at its zero member, since TryParse sets
                // the default on failure.
                Enum.TryParse<Enums.IfcReflectanceMethodEnum>(stringValue, out reflectanceMethod);
            }
        } 
    }
}
