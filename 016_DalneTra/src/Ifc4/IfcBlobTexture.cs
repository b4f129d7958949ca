/*
 * Extends the surface-texture entity with a raster format identifier and a raster code, reading
 * both from a STEP record after the base attributes and printing them in debug output.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc4
{
    public class IfcBlobTexture : IfcSurfaceTexture
    {
        private IfcIdentifier rasterFormat;
        private IfcBinary rasterCode;
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(this.rasterFormat, ref ds.firstAttrib);
            IfcType.DebugType(this.rasterCode, ref ds.firstAttrib);

            // Only the call at nesting zero prints the closing parenthesis, so each record is
            // closed once.
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCBLOBTEXTURE"; }
        public IfcIdentifier RasterFormat { get { return rasterFormat; } }
        public IfcBinary RasterCode { get { return rasterCode; } }
        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting before the base call makes the base read its final attribute with a
            // plain comma, so only this outermost level closes the record.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string dummy))
                this.rasterFormat = new IfcIdentifier(dummy);

            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out dummy))
                this.rasterCode = new IfcBinary(dummy);
        }

    }
}
