/*
 * Reads and prints profile properties: an optional name and an optional reference to a profile
 * definition, read from the first attribute without calling base.ReadStep. GetProfileDefinition
 * resolves the reference through the database. It returns null when the reference is absent or
 * names an entity that is not an IfcProfileDef.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Io;
using DalneTra.DbInt;

namespace DalneTra.Ifc2x3
{
    public class IfcProfileProperties : IfcEntity
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(profileName, ref ds.firstAttrib);
            DebugIfcId(profileDefinition, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        public override String TypeString() { return "IFCPROFILEPROPERTIES"; }

        private IfcLabel profileName;
        public IfcLabel ProfileName { get { return profileName; } }
        private IfcId profileDefinition;
        public IfcId ProfileDefinition { get { return profileDefinition; } }
        public IfcProfileDef GetProfileDefinition()
        {
            if (profileDefinition != null)
                return ifcDB.GetEntity(profileDefinition.DbId) as IfcProfileDef;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter nextDelimiter = RStepDelimiter.Komma;

            String tempstr;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, nextDelimiter, out tempstr))
                this.profileName = new IfcLabel(tempstr);
            // The reference is the last attribute, so only at nesting zero is it followed by the
            // closing parenthesis.
            if (rs.reader.nesting == 0) nextDelimiter = RStepDelimiter.KommaParen;
            this.ReadNextIfcId(rs, RStepOccurrence.Optional, nextDelimiter, ref this.profileDefinition);
        }
    }
}
