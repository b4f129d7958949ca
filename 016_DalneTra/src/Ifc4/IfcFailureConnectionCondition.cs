/*
 * Reads and debug-prints a structural connection condition that carries six optional force
 * measures: tension and compression failure along X, Y and Z. ReadStep lets the supertype consume
 * its attributes first and then reads the six values in declaration order. DoDebug prints them in
 * that same order after the supertype's output. Both methods share a nesting counter with the
 * supertype chain, so only the outermost, most derived call closes the record.
 */
using DalneTra.Core;
using System;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcFailureConnectionCondition : IfcStructuralConnectionCondition
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raising nesting before the base call tells the supertype that it is not the
            // outermost entity, so it does not print the closing parenthesis.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(TensionFailureX, ref ds.firstAttrib);
            IfcType.DebugType(TensionFailureY, ref ds.firstAttrib);
            IfcType.DebugType(TensionFailureZ, ref ds.firstAttrib);
            IfcType.DebugType(CompressionFailureX, ref ds.firstAttrib);
            IfcType.DebugType(CompressionFailureY, ref ds.firstAttrib);
            IfcType.DebugType(CompressionFailureZ, ref ds.firstAttrib);
            // Only the outermost call ends the printed record. When this runs nested under a
            // subtype, the record stays open for the subtype's attributes.
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCFAILURECONNECTIONCONDITION"; }

        IfcForceMeasure tensionFailureX;
        public IfcForceMeasure TensionFailureX
        {
            get { return tensionFailureX; }
        }

        IfcForceMeasure tensionFailureY;
        public IfcForceMeasure TensionFailureY
        {
            get { return tensionFailureY; }
        }

        IfcForceMeasure tensionFailureZ;
        public IfcForceMeasure TensionFailureZ
        {
            get { return tensionFailureZ; }
        }

        IfcForceMeasure compressionFailureX;
        public IfcForceMeasure CompressionFailureX
        {
            get { return compressionFailureX; }
        }

        IfcForceMeasure compressionFailureY;
        public IfcForceMeasure CompressionFailureY
        {
            get { return compressionFailureY; }
        }

        IfcForceMeasure compressionFailureZ;
        public IfcForceMeasure CompressionFailureZ
        {
            get { return compressionFailureZ; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // This uses the same handshake as DoDebug. While the supertype reads, nesting is above
            // zero, so its last attribute is still expected to be followed by a plain comma.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The values are read in schema order. When a read returns false, that field keeps its
            // current value and the next attribute is tried.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string step_attrib))
                tensionFailureX = new IfcForceMeasure(step_attrib);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out step_attrib))
                tensionFailureY = new IfcForceMeasure(step_attrib);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out step_attrib))
                tensionFailureZ = new IfcForceMeasure(step_attrib);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out step_attrib))
                compressionFailureX = new IfcForceMeasure(step_attrib);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out step_attrib))
                compressionFailureY = new IfcForceMeasure(step_attrib);
            // The sixth value is the record's final attribute only when this is the outermost
            // entity. Only then does it expect the comma-or-closing-parenthesis delimiter.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out step_attrib))
                compressionFailureZ = new IfcForceMeasure(step_attrib);
        }

    }
}
