/*
 * Describes node stiffness for a boundary condition as six optional selects: translational X, Y
 * and Z, then rotational X, Y and Z. They are read after the inherited name and printed in the
 * same order. The class also serves as the base of the warping variant, which reads one more value
 * after these six.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcBoundaryNodeCondition : IfcBoundaryCondition
    {
        /// <summary>
        /// Translational stiffness along each axis, wrapped as a select because the value may be a
        /// reference or a named type.
        /// </summary>
        private IfcTranslationalStiffnessSelect translationalStiffnessX;
        private IfcTranslationalStiffnessSelect translationalStiffnessY;
        private IfcTranslationalStiffnessSelect translationalStiffnessZ;
        /// <summary>
        /// Rotational stiffness for the same axes, always read after the three translational ones.
        /// </summary>
        private IfcRotationalStiffnessSelect rotationalStiffnessX;
        private IfcRotationalStiffnessSelect rotationalStiffnessY;
        private IfcRotationalStiffnessSelect rotationalStiffnessZ;
        public override void DoDebug(ref DebugStruct ds)
        {
            // Nesting is raised so the base prints its attributes without closing the line.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugSelect(this.translationalStiffnessX, ref ds.firstAttrib);
            DebugSelect(this.translationalStiffnessY, ref ds.firstAttrib);
            DebugSelect(this.translationalStiffnessZ, ref ds.firstAttrib);
            DebugSelect(this.rotationalStiffnessX, ref ds.firstAttrib);
            DebugSelect(this.rotationalStiffnessY, ref ds.firstAttrib);
            DebugSelect(this.rotationalStiffnessZ, ref ds.firstAttrib);

            // The closing parenthesis is printed only for the outermost object.
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCBOUNDARYNODECONDITION"; }
        public IfcTranslationalStiffnessSelect TranslationalStiffnessX { get { return this.translationalStiffnessX; } }
        public IfcTranslationalStiffnessSelect TranslationalStiffnessY { get { return this.translationalStiffnessY; } }
        public IfcTranslationalStiffnessSelect TranslationalStiffnessZ { get { return this.translationalStiffnessZ; } }
        public IfcRotationalStiffnessSelect RotationalStiffnessX { get { return this.rotationalStiffnessX; } }
        public IfcRotationalStiffnessSelect RotationalStiffnessY { get { return this.rotationalStiffnessY; } }
        public IfcRotationalStiffnessSelect RotationalStiffnessZ { get { return this.rotationalStiffnessZ; } }
        public override void ReadStep(IfcReadStruct rs)
        {
            // The base reads the name first, and with nesting raised it expects a comma after it.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // Every field is optional, and a failed read leaves that field unset.
            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase? ifcBase))
                this.translationalStiffnessX = new IfcTranslationalStiffnessSelect(ifcBase);

            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
                this.translationalStiffnessY = new IfcTranslationalStiffnessSelect(ifcBase);

            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
                this.translationalStiffnessZ = new IfcTranslationalStiffnessSelect(ifcBase);

            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
                this.rotationalStiffnessX = new IfcRotationalStiffnessSelect(ifcBase);

            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
                this.rotationalStiffnessY = new IfcRotationalStiffnessSelect(ifcBase);

            // When the warping subclass calls this, nesting is one here. Rotational Z is then read
            // with a plain comma, and the warping value that follows closes the record.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
                this.rotationalStiffnessZ = new IfcRotationalStiffnessSelect(ifcBase);
        }

    }
}
