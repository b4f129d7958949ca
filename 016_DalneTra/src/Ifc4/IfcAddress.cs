/*
 * Holds an address purpose enum, a description text and a user-defined purpose label, read in that
 * order straight from the STEP reader with no base reader call. DoDebug prints the three after the
 * base entity's output, and at nesting 0 it writes " ... " where the other entities here write a
 * closing parenthesis.
 */
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using System;

namespace DalneTra.Ifc4
{
    public class IfcAddress : IfcEntity
    {
        private IfcAddressTypeEnum purpose;
        private IfcText description;
        private IfcLabel userDefinedPurpose;

        public override void DoDebug(ref DebugStruct ds)
        {
            // Nesting is raised only for the base call, so the base never ends the line itself.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(purpose.ToString("G"), ref ds.firstAttrib);
            DebugType(description, ref ds.firstAttrib);
            DebugType(userDefinedPurpose, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(" ... ");
            }
        }

        public override String TypeString() { return "IFCADDRESS"; }
        public IfcAddressTypeEnum Purpose
        {
            get
            {
                return purpose;
            }
        }

        public IfcText Description
        {
            get
            {
                return description;
            }
        }
        public IfcLabel UserDefinedPurpose
        {
            get
            {
                return userDefinedPurpose;
            }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            String attrib;
            // Purpose is optional here; an unparsable name leaves purpose at 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out attrib)) Enum.TryParse<IfcAddressTypeEnum>(attrib, out purpose);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib)) description = new IfcText(attrib);
            // The third attribute ends the record only when this entity is read at nesting 0, so
            // only it may take KommaParen.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib)) userDefinedPurpose = new IfcLabel(attrib);
        }
    }
}
