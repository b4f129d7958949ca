/*
 * Reads and prints profile properties: an optional profile name and an optional reference to a
 * profile definition held as an IfcId. GetProfileDefinition resolves that reference through ifcDB.
 * It returns null when the reference is unset or when the entity found is not an IfcProfileDef.
 * The reference closes the record, so it is read with KommaParen at nesting 0, and the outermost
 * DoDebug call ends the line with " ... ".
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcProfileProperties : IfcEntity
    {
        private IfcLabel profileName; // OPTIONAL;
        private IfcId profileDefinition; // OPTIONAL;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(profileName, ref ds.firstAttrib);
            DebugIfcId(profileDefinition, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(" ... ");
            }
        }

        public override string TypeString()
        {
            return "IFCPROFILEPROPERTIES";
        }

        public IfcLabel ProfileName
        {
            get { return profileName; }
        }

        // IfcProfileDef is optional
        public IfcId ProfileDefinition
        {
            get { return profileDefinition; }
        }

        public IfcProfileDef GetProfileDefinition()
        {
            return profileDefinition != null ? this.ifcDB.GetEntity(profileDefinition.DbId) as IfcProfileDef : null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            var delim = RStepDelimiter.Komma;
            string r;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out r))
            {
                profileName = new IfcLabel(r);
            }
            if (rs.reader.nesting == 0)
            {
                delim = RStepDelimiter.KommaParen;
            }
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref profileDefinition);
        }
    }
}
