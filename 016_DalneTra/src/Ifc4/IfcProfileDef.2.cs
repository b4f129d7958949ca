/*
 * Reads a required profile type enumeration and an optional profile name from a STEP record, and
 * prints both in the debug dump. ReadStep does not call the base class, so the profile type is the
 * first attribute read.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcProfileDef : IfcEntity
    {
        #region FIELDS

        Enums.IfcProfileTypeEnum profileType;
        IfcLabel profileName;

        #endregion

        #region DEBUG IfcBase

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(profileType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(profileName, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        #endregion

        #region TYPE IfcBase

        public override String TypeString()
        { return "IFCPROFILEDEF"; }
        #endregion

        #region ATTRIBUTES

        public Enums.IfcProfileTypeEnum ProfileType { get { return profileType; } }

        public IfcLabel ProfileName { get { return profileName; } }

        #endregion

        #region READ STEP FILE

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter deli = RStepDelimiter.Komma; // stop comma after 1st attrib

            String next;
            // Text that names no member leaves profileType at its default, because Enum.TryParse
            // sets the result to the default on failure.
            if (rs.reader.ReadNextEnum(DalneTra.Step.RStepOccurrence.Required, deli, out next))
                Enum.TryParse(next, out profileType);

            // Only the profile name can end the record, so only it switches to KommaParen at
            // nesting 0.
            if (rs.reader.nesting == 0)
                deli = RStepDelimiter.KommaParen; // stop comma or parentheses after last attrib

            if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, deli, out next))
                profileName = new IfcLabel(next);
        }

        #endregion

        #region STATISTICS

        #endregion
    }
}
