/*
 * Reads and exposes the single surface colour reference of a shading style, and serves as the base
 * that IfcSurfaceStyleRendering extends.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSurfaceStyleShading : IfcEntity
    {
        // From: IfcSurfaceStyleShading : IFCSURFACESTYLESHADING
        // Attributes
        private IfcId surfaceColour;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(surfaceColour, ref ds.firstAttrib);
            if (ds.nesting==0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSURFACESTYLESHADING";
        }

        public IfcId SurfaceColour { get { return surfaceColour; } }
        /// <summary>
        /// Resolves the stored id through ifcDB. It yields null if no id was read or if the entity
        /// found is not an IfcColourRgb.
        /// </summary>
        public IfcColourRgb GetSurfaceColour()
        {
            if (surfaceColour != null)
            {
                return ifcDB.GetEntity(surfaceColour.DbId) as IfcColourRgb;
            }
            return null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // With only one attribute, surfaceColour is both first and last, so at nesting 0 it
            // takes KommaParen. Read from a subclass, it keeps the comma.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref surfaceColour);
        }
    }
}
