/*
 * Reads and prints a profile definition's required profile type enum and optional profile name,
 * starting at the first attribute without calling base.ReadStep. A subclass that raises nesting
 * before calling ReadStep gets a comma after the name; only a top-level profile gets the closing
 * parenthesis.
 */
using System;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Io;
using DalneTra.DbInt;

namespace DalneTra.Ifc2x3
{
    public class IfcProfileDef : IfcEntity
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(profileType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(profileName, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        public override String TypeString() { return "IFCPROFILEDEF"; }

        private IfcProfileTypeEnum profileType;
        public IfcProfileTypeEnum ProfileType { get { return profileType; } }

        private IfcLabel profileName;
        public IfcLabel ProfileName { get { return profileName; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter nextDelimiter = RStepDelimiter.Komma;

            String tempstr;
            // A token that TryParse cannot map sets profileType to the enum's default value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, nextDelimiter, out tempstr))
                Enum.TryParse(tempstr, out profileType);

            if (rs.reader.nesting == 0) nextDelimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, nextDelimiter, out tempstr))
                this.profileName = new IfcLabel(tempstr);
        }
    }
}
