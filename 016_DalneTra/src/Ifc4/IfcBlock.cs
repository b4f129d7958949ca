/*
 * Reads and debug-prints three positive lengths added to the CSG primitive base. After the base
 * attributes are consumed, X and Y are read as comma-separated values and Z as the last one.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc4
{
    public class IfcBlock : IfcCsgPrimitive3D
    {
        private IfcPositiveLengthMeasure xLength;
        private IfcPositiveLengthMeasure yLength;
        private IfcPositiveLengthMeasure zLength;
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(this.xLength, ref ds.firstAttrib);
            IfcType.DebugType(this.yLength, ref ds.firstAttrib);
            IfcType.DebugType(this.zLength, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCBLOCK"; }
        public IfcPositiveLengthMeasure XLength { get { return xLength; } }
        public IfcPositiveLengthMeasure YLength { get { return yLength; } }
        public IfcPositiveLengthMeasure ZLength { get { return zLength; } }
        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is raised around the base call so the base treats its own last attribute as
            // followed by a comma. Lowering it afterwards restores this level's count.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string dummy))
                this.xLength = new IfcPositiveLengthMeasure(dummy);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out dummy))
                this.yLength = new IfcPositiveLengthMeasure(dummy);

            // Only a top-level read ends with comma-or-paren. For a record read directly, Z is the
            // value before the closing parenthesis, while a subclass would find a comma there
            // instead.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out dummy))
                this.zLength = new IfcPositiveLengthMeasure(dummy);
        }

    }
}
