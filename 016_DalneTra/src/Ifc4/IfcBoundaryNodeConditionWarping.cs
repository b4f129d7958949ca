/*
 * Adds an optional warping stiffness select after the six node stiffness values, reading and
 * printing it once the base has handled its attributes.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcBoundaryNodeConditionWarping : IfcBoundaryNodeCondition
    {
        private IfcWarpingStiffnessSelect warpingStiffness;
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugSelect(this.warpingStiffness, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCBOUNDARYNODECONDITIONWARPING"; }
        public IfcWarpingStiffnessSelect WarpingStiffness { get { return this.warpingStiffness; } }
        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting keeps the base from treating rotational Z as the last attribute.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // Warping stiffness is this type's only attribute, so at nesting zero it closes the
            // record.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase? ifcBase))
                this.warpingStiffness = new IfcWarpingStiffnessSelect(ifcBase);
        }

    }
}
