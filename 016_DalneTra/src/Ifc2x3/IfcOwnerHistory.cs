/*
 * Holds ownership and change data for an entity: references to the owning and the last-modifying
 * users and applications, a state enum, a change-action enum and two timestamps. It extends
 * IfcEntity directly, so ReadStep reads its eight attributes from the start of the record in a
 * fixed order that must match the STEP layout. The Get methods resolve each stored reference
 * through the entity database and cast it, returning null for an unset reference or an entity of
 * another type. The IfcId properties return the raw references.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
    public class IfcOwnerHistory : IfcEntity
    {
        // ENTITY attributes
        IfcId owningUser;
        IfcId owningApplication;
        IfcStateEnum state;
        IfcChangeActionEnum changeAction;
        IfcTimeStamp lastModifiedDate;
        IfcId lastModifyingUser;
        IfcId lastModifyingApplication;
        IfcTimeStamp creationDate;

        /// <summary>
        /// Prints the eight values in read order; the enums are printed by name through
        /// ToString("G"), and the references through DebugIfcId.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(owningUser, ref ds.firstAttrib);
            DebugIfcId(owningApplication, ref ds.firstAttrib);
            IfcEntity.DebugEnum(state.ToString("G"), ref ds.firstAttrib);
            IfcEntity.DebugEnum(changeAction.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(lastModifiedDate, ref ds.firstAttrib);
            DebugIfcId(lastModifyingUser, ref ds.firstAttrib);
            DebugIfcId(lastModifyingApplication, ref ds.firstAttrib);
            IfcType.DebugType(creationDate, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString() { return "IFCOWNERHISTORY"; }

        public IfcId OwningUser { get { return owningUser; } }
        public IfcPersonAndOrganization? GetOwningUser()
        {
            if (owningUser != null)  return ifcDB.GetEntity(owningUser.DbId) as IfcPersonAndOrganization;
            return null;
        }
        public IfcId OwningApplication { get { return owningApplication; } }
        public IfcApplication? GetOwningApplication()
        {
            if (owningApplication != null)  return ifcDB.GetEntity(owningApplication.DbId) as IfcApplication;
            return null;
        }
        public IfcStateEnum State { get { return state; } }
        public IfcChangeActionEnum ChangeAction { get { return changeAction; } }
        public IfcTimeStamp LastModifiedDate { get { return lastModifiedDate; } }
        public IfcId LastModifyingUser { get { return lastModifyingUser; } }
        /// <summary>
        /// Returns null without a database lookup when no reference is stored.
        /// </summary>
        public IfcPersonAndOrganization? GetLastModifyingUser()
        {
            if(lastModifyingUser != null)  return ifcDB.GetEntity(lastModifyingUser.DbId) as IfcPersonAndOrganization;
            return null;
        }
        public IfcId LastModifyingApplication { get { return lastModifyingApplication; } }
        public IfcApplication? GetLastModifyingApplication()
        {
            if (lastModifyingApplication != null)  return ifcDB.GetEntity(lastModifyingApplication.DbId) as IfcApplication;
            return null;
        }
        public IfcTimeStamp CreationDate { get { return creationDate; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            /*
            (*
               ENTITY IfcOwnerHistory 
                  OwningUser                      : IfcPersonAndOrganization;
                  OwningApplication               : IfcApplication;
                  State                           : OPTIONAL IfcStateEnum;
                  ChangeAction                    : IfcChangeActionEnum;
                  LastModifiedDate                : OPTIONAL IfcTimeStamp;
                  LastModifyingUser               : OPTIONAL IfcPersonAndOrganization;
                  LastModifyingApplication        : OPTIONAL IfcApplication;
                  CreationDate                    : IfcTimeStamp;
            DERIVE
            END_ENTITY; (* IfcOwnerHistory *)
            *)
            */
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref owningUser);
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref owningApplication);
            // State is optional, so an absent value leaves the field unchanged. An unparsable text
            // sets it to the default, because TryParse writes its output even on failure.
            if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string? text))
            {
                _ = Enum.TryParse<IfcStateEnum>(text, out state);
            }
            // ChangeAction is required but parsed the same way, so a name that matches no member
            // becomes default(IfcChangeActionEnum).
            if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out text))
            {
                _ = Enum.TryParse<IfcChangeActionEnum>(text, out changeAction);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string? s))
            {
                lastModifiedDate = new IfcTimeStamp(s);
            }
            // These two are the only references here read as Optional, so an absent value is
            // accepted.
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref lastModifyingUser);
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref lastModifyingApplication);
            // CreationDate is the last attribute, so at nesting zero it is read with KommaParen,
            // while the seven before it always use Komma.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out s))
            {
                creationDate = new IfcTimeStamp(s);
            }
        }
    }
}
