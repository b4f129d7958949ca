/*
 * Holds the ten work-control attributes that follow those of IfcControl, read from a STEP record
 * in schema order and exposed through read-only properties. ReadStep first runs the base reader
 * with the nesting counter raised. It then reads identifier, creation date, an optional creators
 * list, purpose, the two time measures, start and finish, type and user-defined type, and only at
 * top level does the last of these close the record. DoDebug and TransferData follow the same
 * nesting pattern. IfcWorkPlan and IfcWorkSchedule add no attributes and rely on this class for
 * all of them.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcWorkControl : IfcControl
    {
        private IfcIdentifier identifier;
        private IfcDateTimeSelect creationDate;
        /// <summary>
        /// Stays null when the record has no creators list, because it is created only after a list
        /// opening is read.
        /// </summary>
        private SetOf_IfcPerson_1_n creators;
        private IfcLabel purpose;
        private IfcTimeMeasure duration;
        private IfcTimeMeasure totalFloat;
        private IfcDateTimeSelect startTime;
        private IfcDateTimeSelect finishTime;
        private IfcWorkControlTypeEnum workControlType;
        private IfcLabel userDefinedControlType;
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(identifier, ref ds.firstAttrib);
            // Creators are printed as a parenthesised run of ids, and only when DebugListOpen
            // returns true. firsttime is local to this block, so the items start fresh and leave
            // ds.firstAttrib untouched.
            DebugSelect(creationDate, ref ds.firstAttrib);
            {
                var firsttime = true;
                if (IfcEntity.DebugListOpen(creators, ref ds.firstAttrib))
                {
                    foreach (var item in creators)
                    {
                        DebugIfcId(item, ref firsttime);
                    }
                    Console.Write(")");
                }
            }
            IfcType.DebugType(purpose, ref ds.firstAttrib);
            IfcType.DebugType(duration, ref ds.firstAttrib);
            IfcType.DebugType(totalFloat, ref ds.firstAttrib);
            DebugSelect(startTime, ref ds.firstAttrib);
            DebugSelect(finishTime, ref ds.firstAttrib);
            IfcEntity.DebugEnum(workControlType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(userDefinedControlType, ref ds.firstAttrib);
            // Top-level debugging of a bare IfcWorkControl ends with " ... " here. IfcWorkPlan and
            // IfcWorkSchedule raise nesting and print ")" themselves instead.
            if (ds.nesting == 0)
            {
                Console.WriteLine(" ... ");
            }
        }
        public override string TypeString()
        {
            return "IFCWORKCONTROL";
        }
        public IfcIdentifier Identifier =>
            identifier;
        public IfcDateTimeSelect CreationDate =>
            creationDate;
        public SetOf_IfcPerson_1_n Creators =>
            creators;
        public IfcLabel Purpose =>
            purpose;
        public IfcTimeMeasure Duration =>
            duration;
        public IfcTimeMeasure TotalFloat =>
            totalFloat;
        public IfcDateTimeSelect StartTime =>
            startTime;
        public IfcDateTimeSelect FinishTime =>
            finishTime;
        public IfcWorkControlTypeEnum WorkControlType =>
            workControlType;
        public IfcLabel UserDefinedControlType =>
            userDefinedControlType;
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = RStepDelimiter.Komma;
            string next;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out next))
            {
                identifier = new IfcIdentifier(next);
            }
            // The select value comes from ReadNextIfcIdOrNamedType and is wrapped as an
            // IfcDateTimeSelect. The same selection variable is reused for the start and finish
            // times.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out var selection))
            {
                creationDate = new IfcDateTimeSelect(selection);
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
                creators = new SetOf_IfcPerson_1_n();
                bool bfoundend = false;
                // Reads ids until ReadIfcId reports the list end through bfoundend. Each id read
                // is appended in file order, so a list of #5 and #9 yields #5 then #9.
                while (bfoundend == false)
                {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var ifcid, ref bfoundend))
                    {
                        creators.Add(ifcid);
                    }
                }
                // With the list closed, ReadListEnd consumes what follows it up to delim, so the
                // next read starts at Purpose.
                rs.reader.ReadListEnd(delim);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out next))
            {
                purpose = new IfcLabel(next);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out next))
            {
                duration = new IfcTimeMeasure(next);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out next))
            {
                totalFloat = new IfcTimeMeasure(next);
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out selection))
            {
                startTime = new IfcDateTimeSelect(selection);
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out selection))
            {
                finishTime = new IfcDateTimeSelect(selection);
            }
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out next))
            {
                Enum.TryParse(next, out workControlType);
            }
            // When an IfcWorkPlan is read, its ReadStep calls this one without raising nesting.
            // Nesting is then still 0, so UserDefinedControlType is read up to the
            // comma-and-parenthesis that ends the record.
            if (rs.reader.nesting == 0)
            {
                delim = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out next))
            {
                userDefinedControlType = new IfcLabel(next);
            }
        }
        public override void TransferData(IfcTransfer ts)
        {
            // At top level nothing is written: there is no EntityBegin, no attributes and no
            // EntityEnd. The attributes below reach the transfer only through a subtype such as
            // IfcWorkPlan, which raises ts.nesting first.
            if (ts.nesting == 0)
            {
               return;
            }
            base.TransferData(ts);
            TypeTransferData(ts, identifier, "Identifier");
            SelectTransferData(ts, creationDate, "CreationDate");
            TypeTransferData(ts, purpose, "Purpose");
            TypeTransferData(ts, duration, "Duration");
            TypeTransferData(ts, totalFloat, "TotalFloat");
            SelectTransferData(ts, startTime, "StartTime");
            SelectTransferData(ts, finishTime, "FinishTime");
            // As elsewhere, the enum is skipped only when unset enums are to be ignored and the
            // value is not_set.
            if (ts.IgnoreEnumsNotSet() == false || 
               workControlType != IfcWorkControlTypeEnum.not_set)
            {
                ts.AddEnum("WorkControlType", workControlType.ToString("G"));
            }
            TypeTransferData(ts, userDefinedControlType, "UserDefinedControlType");
        }
    }
}
