/*
 * Holds the four colour references of a surface lighting style read from a STEP entity. Each
 * reference is stored as an IfcId and is looked up as an IfcColourRgb through ifcDB only when
 * asked. ReadStep fills the fields in declaration order. DoDebug prints them in the same order
 * after the base entity's output, and the Get methods resolve them afterwards.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSurfaceStyleLighting : IfcEntity
    {
        // From: IfcSurfaceStyleLighting : IFCSURFACESTYLELIGHTING
        // Attributes
        private IfcId diffuseTransmissionColour;
        private IfcId diffuseReflectionColour;
        private IfcId transmissionColour;
        private IfcId reflectanceColour;

        /// <summary>
        /// Raising nesting around the base call marks that call as inner, the same test every class
        /// here uses before printing ")". This level then adds its own attributes and prints the
        /// closing parenthesis only as the outermost call.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(diffuseTransmissionColour, ref ds.firstAttrib);
            DebugIfcId(diffuseReflectionColour, ref ds.firstAttrib);
            DebugIfcId(transmissionColour, ref ds.firstAttrib);
            DebugIfcId(reflectanceColour, ref ds.firstAttrib);
            if (ds.nesting==0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSURFACESTYLELIGHTING";
        }

        public IfcId DiffuseTransmissionColour { get { return diffuseTransmissionColour; } }
        /// <summary>
        /// Returns null when the reference was never read. It also returns null when the entity
        /// found is not an IfcColourRgb, because of the as cast.
        /// </summary>
        public IfcColourRgb GetDiffuseTransmissionColour()
        {
            if (diffuseTransmissionColour != null)
            {
                return ifcDB.GetEntity(diffuseTransmissionColour.DbId) as IfcColourRgb;
            }
            return null;
        }

        public IfcId DiffuseReflectionColour { get { return diffuseReflectionColour; } }
        public IfcColourRgb GetDiffuseReflectionColour()
        {
            if (diffuseReflectionColour != null)
            {
                return ifcDB.GetEntity(diffuseReflectionColour.DbId) as IfcColourRgb;
            }
            return null;
        }

        public IfcId TransmissionColour { get { return transmissionColour; } }
        public IfcColourRgb GetTransmissionColour()
        {
            if (transmissionColour != null)
            {
                return ifcDB.GetEntity(transmissionColour.DbId) as IfcColourRgb;
            }
            return null;
        }

        public IfcId ReflectanceColour { get { return reflectanceColour; } }
        public IfcColourRgb GetReflectanceColour()
        {
            if (reflectanceColour != null)
            {
                return ifcDB.GetEntity(reflectanceColour.DbId) as IfcColourRgb;
            }
            return null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref diffuseTransmissionColour);
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref diffuseReflectionColour);
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref transmissionColour);
            // At nesting 0 this is the last attribute of the whole entity, so its delimiter
            // switches to KommaParen and the closing parenthesis can end it. When a subclass reads
            // through this method, the comma is kept because more attributes follow.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref reflectanceColour);
        }
    }
}
