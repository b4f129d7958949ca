/*
 * Holds the attributes shared by work plans and schedules: creation, start and finish times,
 * creator references, a purpose label, a duration and a total float. ReadStep reads them after the
 * IfcControl attributes in record order. Each scalar arrives as raw text and is wrapped in its
 * IfcType, and the creators come through the id-list loop used for other sets. DoDebug prints the
 * same values after the base. TransferData returns at once when nesting is 0, so its values are
 * exported only inside a subclass record such as IfcWorkPlan or IfcWorkSchedule.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcWorkControl : IfcControl
    {
        override public void DoDebug(ref DebugStruct ds)
        {
            ds.nesting += 1;
            base.DoDebug(ref ds);
            ds.nesting -= 1;

            // Values print in read order, with creators between CreationDate and Purpose;
            // ds.firstAttrib decides where each separating comma goes.
            IfcType.DebugType(CreationDate, ref ds.firstAttrib);

            bool firstItem = true;
            if (DebugListOpen(Creators, ref ds.firstAttrib))
            {
                foreach(var r in Creators) DebugIfcId(r, ref firstItem);
                Console.Write(")");
            }

            IfcType.DebugType(Purpose, ref ds.firstAttrib);
            IfcType.DebugType(Duration, ref ds.firstAttrib);
            IfcType.DebugType(TotalFloat, ref ds.firstAttrib);
            IfcType.DebugType(StartTime, ref ds.firstAttrib);
            IfcType.DebugType(FinishTime, ref ds.firstAttrib);
            
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }

        override public string TypeString() { return "IFCWORKCONTROL"; }

        private IfcDateTime creationDate;
        public IfcDateTime CreationDate { get { return creationDate; } }
        
        private SetOf_IfcPerson_1_n creators;
        public SetOf_IfcPerson_1_n Creators { get { return creators; } }

        private IfcLabel purpose;
        public IfcLabel Purpose { get { return purpose; } }

        private IfcDuration duration;
        public IfcDuration Duration { get { return duration; } }

        private IfcDuration totalFloat;
        public IfcDuration TotalFloat { get { return totalFloat; } }

        private IfcDateTime startTime;
        public IfcDateTime StartTime { get { return startTime; } }

        private IfcDateTime finishTime;
        public IfcDateTime FinishTime { get { return finishTime; } }

        override public void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting += 1;
            base.ReadStep(rs);
            rs.reader.nesting -= 1;

            var delim = RStepDelimiter.Komma;

            // CreationDate and StartTime are read as Required, the rest as Optional; each field is
            // assigned only when ReadNextAttrib returns true, otherwise it stays null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string sbuf))
                creationDate = new(sbuf);

            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
                // creators is created only when a list is present, so an absent list leaves it
                // null.
                creators = new(); bool endfound = false;
                while (!endfound)
                {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId creatorId, ref endfound))
                        creators.Add(creatorId);
                }
                rs.reader.ReadListEnd(delim);
            }

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
                purpose = new(sbuf);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
                duration = new(sbuf);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
                totalFloat = new(sbuf);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out sbuf))
                startTime = new(sbuf);

            // FinishTime is last here, so a directly read IfcWorkControl ends at the closing
            // parenthesis; a subclass read (nesting above 0) expects a comma before its own enum.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
                finishTime = new(sbuf);

            return;
        }

        override public void TransferData(IfcTransfer ts)
        {
            // From a subclass the caller has already raised nesting, so execution continues and
            // the values land in that subclass's record.
            if (ts.nesting == 0) return;
            // Nesting is not raised here; the base runs at the caller's level, which is above 0,
            // so it neither opens nor closes a record.
            base.TransferData(ts);

            // Scalars are handed over in read order with their attribute names.
            IfcBase.TypeTransferData(ts, CreationDate, "CreationDate");
            IfcBase.TypeTransferData(ts, Purpose, "Purpose");
            IfcBase.TypeTransferData(ts, Duration, "Duration");
            IfcBase.TypeTransferData(ts, TotalFloat, "TotalFloat");
            IfcBase.TypeTransferData(ts, StartTime, "StartTime");
            IfcBase.TypeTransferData(ts, FinishTime, "FinishTime");
        }

    }
}
