/*
 * Describes area stiffness for a boundary condition as three optional select values for X, Y and
 * Z. They are read after the inherited name and printed in the same order.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcBoundaryFaceCondition : IfcBoundaryCondition
    {
        /// <summary>
        /// Each field holds either an entity reference or a named type value through the select
        /// wrapper, and is left unset when its optional read fails.
        /// </summary>
        private IfcModulusOfSubgradeReactionSelect translationalStiffnessByAreaX;
        private IfcModulusOfSubgradeReactionSelect translationalStiffnessByAreaY;
        private IfcModulusOfSubgradeReactionSelect translationalStiffnessByAreaZ;
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugSelect(this.translationalStiffnessByAreaX, ref ds.firstAttrib);
            DebugSelect(this.translationalStiffnessByAreaY, ref ds.firstAttrib);
            DebugSelect(this.translationalStiffnessByAreaZ, ref ds.firstAttrib);

            // Only the outermost debug call closes the line with a parenthesis.
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCBOUNDARYFACECONDITION"; }
        public IfcModulusOfSubgradeReactionSelect TranslationalStiffnessByAreaX { get { return this.translationalStiffnessByAreaX; } }
        public IfcModulusOfSubgradeReactionSelect TranslationalStiffnessByAreaY { get { return this.translationalStiffnessByAreaY; } }
        public IfcModulusOfSubgradeReactionSelect TranslationalStiffnessByAreaZ { get { return this.translationalStiffnessByAreaZ; } }
        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting makes the base read the name followed by a comma, since these three
            // values come after it.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase? ifcBase))
                this.translationalStiffnessByAreaX = new IfcModulusOfSubgradeReactionSelect(ifcBase);

            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
                this.translationalStiffnessByAreaY = new IfcModulusOfSubgradeReactionSelect(ifcBase);

            // For a record read at top level, X and Y are comma-separated and Z comes just before
            // the closing parenthesis.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
                this.translationalStiffnessByAreaZ = new IfcModulusOfSubgradeReactionSelect(ifcBase);
        }

    }
}
