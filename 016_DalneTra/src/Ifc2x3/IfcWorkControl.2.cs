/*
 * Holds the scheduling data of a work control: an identifier, creation, start and finish times as
 * date-time selects, a set of creator ids, a purpose, two time measures, a type enum and a user
 * label. ReadStep reads these after the base attributes and reads the creators as a nested list of
 * ids. TransferData writes nothing when called at top level. It adds attributes only when a
 * subclass calls it with nesting raised, so the subclasses own the entity's begin and end. DoDebug
 * prints every attribute, including the creator list.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3;
    using DalneTra.Ifc2x3.Enums;
    // ENTITY IfcWorkControl

    public class IfcWorkControl : IfcControl
    {

        private IfcIdentifier identifier;
        private IfcDateTimeSelect creationDate;
        /// <summary>
        /// Stays null when the creators list is omitted in the STEP record. A new set is created
        /// only when a list actually opens.
        /// </summary>
        private SetOf_IfcPerson_1_n creators;
        private IfcLabel purpose;
        private IfcTimeMeasure duration;
        private IfcTimeMeasure totalFloat;
        private IfcDateTimeSelect startTime;
        private IfcDateTimeSelect finishTime;
        private IfcWorkControlTypeEnum workControlType;
        private IfcLabel userDefinedControlType;


        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;


            IfcType.DebugType(identifier, ref ds.firstAttrib);
            DebugSelect(creationDate, ref ds.firstAttrib);
            // This flag is separate and is passed only to the per-element calls. Printing the list
            // elements therefore does not change ds.firstAttrib for the attributes that follow.
            bool closeBracket = true;
            // The creator ids and the closing parenthesis are written only when DebugListOpen
            // returns true.
            if (DebugListOpen(Creators, ref ds.firstAttrib))
            {
                foreach (IfcId e in Creators) DebugIfcId(e, ref closeBracket);
                Console.Write(")");
            }
            IfcType.DebugType(purpose, ref ds.firstAttrib);
            IfcType.DebugType(duration, ref ds.firstAttrib);
            IfcType.DebugType(totalFloat, ref ds.firstAttrib);
            DebugSelect(startTime, ref ds.firstAttrib);
            DebugSelect(finishTime, ref ds.firstAttrib);
            DebugEnum(workControlType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(userDefinedControlType, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCWORKCONTROL";
        }

        public IfcIdentifier Identifier { get { return identifier; } }

        public IfcDateTimeSelect CreationDate { get { return creationDate; } }

        public SetOf_IfcPerson_1_n Creators { get { return creators; } }

        public IfcLabel Purpose { get { return purpose; } }

        public IfcTimeMeasure Duration { get { return duration; } }

        public IfcTimeMeasure TotalFloat { get { return totalFloat; } }

        public IfcDateTimeSelect StartTime { get { return startTime; } }

        public IfcDateTimeSelect FinishTime { get { return finishTime; } }

        public IfcWorkControlTypeEnum WorkControlType { get { return workControlType; } }

        public IfcLabel UserDefinedControlType { get { return userDefinedControlType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++; base.ReadStep(rs); rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string ret;
            // tmp receives either a referenced id or an inline named type, and IfcDateTimeSelect
            // then wraps it.
            IfcBase tmp;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out ret)) identifier = new IfcIdentifier(ret);
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out tmp)) creationDate = new IfcDateTimeSelect(tmp);
            // Each element inside the list is read with KommaParen, because either a comma or the
            // list's closing parenthesis can follow it. ReadIfcId sets finished when the end is
            // reached. ReadListEnd is then given the outer delimiter, which is a comma here
            // because more attributes follow.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                creators = new SetOf_IfcPerson_1_n();
                bool finished = false;
                while (!finished)
                {
                    IfcId newval;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out newval, ref finished)) creators.Add(newval);
                }
                rs.reader.ReadListEnd(delimiter);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) purpose = new IfcLabel(ret);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) duration = new IfcTimeMeasure(ret);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) totalFloat = new IfcTimeMeasure(ret);
            // The start time is required and the finish time is optional; both accept either an id
            // or a named type.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out tmp)) startTime = new IfcDateTimeSelect(tmp);
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out tmp)) finishTime = new IfcDateTimeSelect(tmp);
            // If the enum text does not parse, the field takes the enum's default (zero) value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out ret)) Enum.TryParse(ret, out workControlType);
            // userDefinedControlType is the last attribute, so at top level it is the only one
            // read with KommaParen.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) userDefinedControlType = new IfcLabel(ret);


        }

        public override void TransferData(IfcTransfer ts)
        {
            // At top level this entity is not written on its own. Only a subclass that has already
            // raised nesting reaches the lines below, and that subclass handles EntityBegin and
            // EntityEnd.
            if (ts.nesting == 0) return;

            // nesting is already above zero here, so the base also treats this as a nested call
            // and does not open its own entity.
            base.TransferData(ts);
            TypeTransferData(ts, identifier, "Identifier");
            SelectTransferData(ts, creationDate, "CreationDate");
            TypeTransferData(ts, purpose, "Purpose");
            TypeTransferData(ts, duration, "Duration");
            TypeTransferData(ts, totalFloat, "TotalFloat");
            SelectTransferData(ts, startTime, "StartTime");
            SelectTransferData(ts, finishTime, "FinishTime");
            // The enum is skipped only when the transfer ignores unset enums and the value is
            // NOTDEFINED.
            if (!ts.IgnoreEnumsNotSet() || workControlType != IfcWorkControlTypeEnum.NOTDEFINED) ts.AddEnum("WorkControlType", workControlType.ToString("G"));
            TypeTransferData(ts, userDefinedControlType, "UserDefinedControlType");
        }




    }
}
