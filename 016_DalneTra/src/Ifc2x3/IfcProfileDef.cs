/*
 * Reads and prints a profile definition: a required profile type enum followed by an optional
 * profile name. ReadStep reads the enum with a comma delimiter. It reads the name with KommaParen
 * at nesting 0, since the name then ends the record. At the outermost DoDebug call the line ends
 * with " ... ".
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcProfileDef : IfcEntity
    {
        private IfcProfileTypeEnum profileType;
        private IfcLabel profileName; // OPTIONAL;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(profileType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(profileName, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(" ... ");
            }
        }

        public override string TypeString()
        {
            return "IFCPROFILEDEF";
        }

        public IfcProfileTypeEnum ProfileType
        {
            get { return profileType; }
        }

        public IfcLabel ProfileName
        {
            get { return profileName; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            var delim = RStepDelimiter.Komma;
            string r;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out r))
            {
                // An enum text that does not parse leaves profileType at its default zero value.
                Enum.TryParse(r, out profileType);
            }
            if (rs.reader.nesting == 0)
            {
                delim = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out r))
            {
                profileName = new IfcLabel(r);
            }
        }
    }
}
