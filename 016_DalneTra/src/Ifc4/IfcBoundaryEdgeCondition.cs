/*
 * Describes edge stiffness of a boundary condition as six optional select values: translational X,
 * Y and Z followed by rotational X, Y and Z. Reading first lets the base consume the name, then
 * reads the six values in that fixed order, and debug output prints them in the same order. Each
 * value may be an entity reference or a named type, so it is stored through a select wrapper.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcBoundaryEdgeCondition : IfcBoundaryCondition
    {
        /// <summary>
        /// Translational stiffness per length along each axis. Each stays unset when its optional
        /// value is not read.
        /// </summary>
        private IfcModulusOfTranslationalSubgradeReactionSelect translationalStiffnessByLengthX;
        private IfcModulusOfTranslationalSubgradeReactionSelect translationalStiffnessByLengthY;
        private IfcModulusOfTranslationalSubgradeReactionSelect translationalStiffnessByLengthZ;
        /// <summary>
        /// Rotational stiffness per length for the same axes, read after all three translational
        /// values.
        /// </summary>
        private IfcModulusOfRotationalSubgradeReactionSelect rotationalStiffnessByLengthX;
        private IfcModulusOfRotationalSubgradeReactionSelect rotationalStiffnessByLengthY;
        private IfcModulusOfRotationalSubgradeReactionSelect rotationalStiffnessByLengthZ;
        /// <summary>
        /// Prints the base attributes first, with nesting raised so the base does not close the
        /// line, then prints the six selects in the same order as the STEP record.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugSelect(this.translationalStiffnessByLengthX, ref ds.firstAttrib);
            DebugSelect(this.translationalStiffnessByLengthY, ref ds.firstAttrib);
            DebugSelect(this.translationalStiffnessByLengthZ, ref ds.firstAttrib);
            DebugSelect(this.rotationalStiffnessByLengthX, ref ds.firstAttrib);
            DebugSelect(this.rotationalStiffnessByLengthY, ref ds.firstAttrib);
            DebugSelect(this.rotationalStiffnessByLengthZ, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCBOUNDARYEDGECONDITION"; }
        public IfcModulusOfTranslationalSubgradeReactionSelect TranslationalStiffnessByLengthX { get { return this.translationalStiffnessByLengthX; } }
        public IfcModulusOfTranslationalSubgradeReactionSelect TranslationalStiffnessByLengthY { get { return this.translationalStiffnessByLengthY; } }
        public IfcModulusOfTranslationalSubgradeReactionSelect TranslationalStiffnessByLengthZ { get { return this.translationalStiffnessByLengthZ; } }
        public IfcModulusOfRotationalSubgradeReactionSelect RotationalStiffnessByLengthX { get { return this.rotationalStiffnessByLengthX; } }
        public IfcModulusOfRotationalSubgradeReactionSelect RotationalStiffnessByLengthY { get { return this.rotationalStiffnessByLengthY; } }
        public IfcModulusOfRotationalSubgradeReactionSelect RotationalStiffnessByLengthZ { get { return this.rotationalStiffnessByLengthZ; } }
        public override void ReadStep(IfcReadStruct rs)
        {
            // With nesting raised, the base reads the name with a plain comma because more
            // attributes follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The read order must match the record layout, since swapping two calls would store
            // values in the wrong axis fields.
            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase? ifcBase))
                this.translationalStiffnessByLengthX = new IfcModulusOfTranslationalSubgradeReactionSelect(ifcBase);

            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
                this.translationalStiffnessByLengthY = new IfcModulusOfTranslationalSubgradeReactionSelect(ifcBase);

            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
                this.translationalStiffnessByLengthZ = new IfcModulusOfTranslationalSubgradeReactionSelect(ifcBase);

            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
                this.rotationalStiffnessByLengthX = new IfcModulusOfRotationalSubgradeReactionSelect(ifcBase);

            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
                this.rotationalStiffnessByLengthY = new IfcModulusOfRotationalSubgradeReactionSelect(ifcBase);

            // Only the sixth value can end the record, and only when this object is the outermost
            // level. A subclass would still need a comma after it.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
                this.rotationalStiffnessByLengthZ = new IfcModulusOfRotationalSubgradeReactionSelect(ifcBase);
        }

    }
}
