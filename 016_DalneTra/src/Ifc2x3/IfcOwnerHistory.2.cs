/*
 * Reads and prints an entity's ownership and change record: references to the owning and last
 * modifying user and application, a state and a change action enum, and the modification and
 * creation time stamps. It derives directly from IfcEntity, so ReadStep starts at the first
 * attribute with no base call and no nesting change. The four references are stored as IfcId
 * values, and the Get methods look them up in ifcDB on request.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcOwnerHistory : IfcEntity
    {
        
        private IfcId owningUser;  // required
        
        private IfcId owningApplication;  // required
        
        /// <summary>
        /// State is optional, but an enum cannot be null. When the attribute is absent it keeps the
        /// enum's default value, which cannot be told apart from an explicit member with that
        /// value.
        /// </summary>
        private Enums.IfcStateEnum state;  // optional
        
        private Enums.IfcChangeActionEnum changeAction;  // required
        
        private IfcTimeStamp lastModifiedDate;  // optional
        
        private IfcId lastModifyingUser;  // optional
        
        private IfcId lastModifyingApplication;  // optional
        
        private IfcTimeStamp creationDate;  // required
        
        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(owningUser, ref ds.firstAttrib);
            DebugIfcId(owningApplication, ref ds.firstAttrib);
            // Both enums are printed by member name even when no value was read.
            DebugEnum(state.ToString("G"), ref ds.firstAttrib);
            DebugEnum(changeAction.ToString("G"), ref ds.firstAttrib);
            Core.IfcType.DebugType(lastModifiedDate, ref ds.firstAttrib);
            DebugIfcId(lastModifyingUser, ref ds.firstAttrib);
            DebugIfcId(lastModifyingApplication, ref ds.firstAttrib);
            Core.IfcType.DebugType(creationDate, ref ds.firstAttrib);
            
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCOWNERHISTORY";
        }

        public IfcId OwningUser { get { return owningUser; } /* required : IfcPersonAndOrganization */ }

        /// <summary>
        /// Each Get method returns null when its reference was not read, or when the entity at that
        /// DbId is not of the expected type, because of the as cast.
        /// </summary>
        public IfcPersonAndOrganization GetOwningUser()
        {
            if (owningUser != null) {
                return ifcDB.GetEntity(owningUser.DbId) as IfcPersonAndOrganization;
            }
            return null;
        }

        public IfcId OwningApplication { get { return owningApplication; } /* required : IfcApplication */ }

        public IfcApplication GetOwningApplication()
        {
            if (owningApplication != null) {
                return ifcDB.GetEntity(owningApplication.DbId) as IfcApplication;
            }
            return null;
        }

        public Enums.IfcStateEnum State { get { return state; } /*optional : IfcStateEnum */ }

        public Enums.IfcChangeActionEnum ChangeAction { get { return changeAction; } /* required : IfcChangeActionEnum */ }

        public IfcTimeStamp LastModifiedDate { get { return lastModifiedDate; } /*optional : IfcTimeStamp */ }

        public IfcId LastModifyingUser { get { return lastModifyingUser; } /*optional : IfcPersonAndOrganization */ }

        public IfcPersonAndOrganization GetLastModifyingUser()
        {
            if (lastModifyingUser != null) {
                return ifcDB.GetEntity(lastModifyingUser.DbId) as IfcPersonAndOrganization;
            }
            return null;
        }

        public IfcId LastModifyingApplication { get { return lastModifyingApplication; } /*optional : IfcApplication */ }

        public IfcApplication GetLastModifyingApplication()
        {
            if (lastModifyingApplication != null) {
                return ifcDB.GetEntity(lastModifyingApplication.DbId) as IfcApplication;
            }
            return null;
        }

        public IfcTimeStamp CreationDate { get { return creationDate; } /* required : IfcTimeStamp */ }

        /// <summary>
        /// Attributes are read in the order they appear in the record. Only the creation date, the
        /// last one, can take KommaParen.
        /// </summary>
        public override void ReadStep(Core.IfcReadStruct rs)
        {
            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref owningUser);
            ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref owningApplication);
            string s;
            // Enum.TryParse leaves the field at its default value when the token names no member.
            if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Optional, delimiter, out s))
            {
                System.Enum.TryParse<Enums.IfcStateEnum>(s, out state);
            }
            if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out s))
            {
                System.Enum.TryParse<Enums.IfcChangeActionEnum>(s, out changeAction);
            }
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out s))
            {
                lastModifiedDate = new IfcTimeStamp(s);
            }
            // Both references are read with Optional occurrence, so the record may omit them.
            ReadNextIfcId(rs, Step.RStepOccurrence.Optional, delimiter, ref lastModifyingUser);
            ReadNextIfcId(rs, Step.RStepOccurrence.Optional, delimiter, ref lastModifyingApplication);
            if (rs.reader.nesting == 0)
            {
                delimiter = Step.RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out s))
            {
                creationDate = new IfcTimeStamp(s);
            }
        }
    }
}
