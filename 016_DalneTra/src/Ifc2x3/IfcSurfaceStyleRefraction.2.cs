/*
 * Reads and exposes the two optional real values of a surface refraction style, a refraction index
 * and a dispersion factor, each kept as IfcReal.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSurfaceStyleRefraction : IfcEntity
    {
        // From: IfcSurfaceStyleRefraction : IFCSURFACESTYLEREFRACTION
        // Attributes
        private IfcReal refractionIndex;
        private IfcReal dispersionFactor;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(refractionIndex, ref ds.firstAttrib);
            IfcType.DebugType(dispersionFactor, ref ds.firstAttrib);
            if (ds.nesting==0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSURFACESTYLEREFRACTION";
        }

        public IfcReal RefractionIndex { get { return refractionIndex; } }
        public IfcReal DispersionFactor { get { return dispersionFactor; } }

        /// <summary>
        /// Both attributes are optional. When ReadNextAttrib returns false, the field is left null
        /// and the matching property returns null.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string attrib)) refractionIndex = new IfcReal(attrib);
            // Only the last attribute switches to KommaParen, and only when no subclass is reading
            // through this method, since a subclass's own attributes would follow.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib)) dispersionFactor = new IfcReal(attrib);
        }
    }
}
