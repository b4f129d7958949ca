/*
 * Holds an actor role as three values read in a fixed order: a role enum, a user-defined label and
 * a description text. ReadStep fills them straight from the STEP reader without calling a base
 * reader, and DoDebug prints them in the same order after the base entity's output.
 */
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using System;

namespace DalneTra.Ifc4
{
    public class IfcActorRole : IfcEntity
    {
        private IfcRoleEnum role;
        private IfcLabel userDefinedRole;
        private IfcText description;

        public override void DoDebug(ref DebugStruct ds)
        {
            // Raising nesting around the base call keeps the base from printing the closing
            // parenthesis, so only the call that sees nesting 0 closes the record, after all three
            // attributes.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(role.ToString("G"), ref ds.firstAttrib);
            DebugType(userDefinedRole, ref ds.firstAttrib);
            DebugType(description, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override String TypeString() { return "IFCACTORROLE"; }
        public IfcRoleEnum Role
        {
            get
            {
                return role;
            }
        }
        public IfcLabel UserDefinedRole
        {
            get
            {
                return userDefinedRole;
            }
        }
        public IfcText Description
        {
            get
            {
                return description;
            }
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            String attrib;
            // If the enum text names no IfcRoleEnum member, TryParse sets role to its default 0
            // value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib)) Enum.TryParse<IfcRoleEnum>(attrib, out role);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib)) userDefinedRole = new IfcLabel(attrib);
            // Only the last attribute takes the KommaParen delimiter, and only when this entity is
            // read at nesting 0.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib)) description = new IfcText(attrib);
        }
    }
}
