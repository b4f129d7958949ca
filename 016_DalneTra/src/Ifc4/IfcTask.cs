/*
 * Keeps a task's own attributes on top of those of IfcProcess. ReadStep fills them from a STEP
 * record, DoDebug prints them and TransferData writes them out. Each of these three methods first
 * runs the base class with the nesting counter raised, so base attributes come first in record
 * order. Only the outermost call, where nesting is 0, closes the record or the entity. TaskTime
 * holds just an id, which GetTaskTime resolves through ifcDB when asked.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IfcTask
    /// </summary>
    public class IfcTask : IfcProcess
    {
        private IfcLabel status;
        private IfcLabel workMethod;
        private IfcBoolean isMilestone;
        private IfcInteger priority;
        private IfcId taskTime;
        /// <summary>
        /// Stays at the enum's zero value when the attribute is absent or unparsable, and
        /// TransferData can treat that value as not set.
        /// </summary>
        private IfcTaskTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(status, ref ds.firstAttrib);
            IfcType.DebugType(workMethod, ref ds.firstAttrib);
            IfcType.DebugType(isMilestone, ref ds.firstAttrib);
            IfcType.DebugType(priority, ref ds.firstAttrib);
            DebugIfcId(taskTime, ref ds.firstAttrib);
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCTASK";
        }
        public IfcLabel Status
        {
            get { return status; }
        }
        public IfcLabel WorkMethod
        {
            get { return workMethod; }
        }
        public IfcBoolean IsMilestone
        {
            get { return isMilestone; }
        }
        public IfcInteger Priority
        {
            get { return priority; }
        }
        public IfcId TaskTime
        {
            get { return taskTime; }
        }
        public IfcTaskTime GetTaskTime()
        {
            // Gives null when no reference was read. The as cast also gives null when the id
            // resolves to an entity that is not an IfcTaskTime.
            if (taskTime != null)
                return ifcDB.GetEntity(taskTime.DbId) as IfcTaskTime;
            return null;
        }
        public IfcTaskTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            // A raised nesting tells the base class that more attributes follow, so it ends its
            // last attribute with a plain comma instead of the closing parenthesis.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;
            String value;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                status = new IfcLabel(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                workMethod = new IfcLabel(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out value))
                isMilestone = new IfcBoolean(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                priority = new IfcInteger(value);

            ReadNextIfcId(rs, RStepOccurrence.Optional, d, ref taskTime);

            // PredefinedType is the last attribute here, so only when IfcTask is the outermost
            // type being read does it take the delimiter that ends the record.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out value))
                Enum.TryParse(value, out predefinedType);

        }
        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens the entity. If EntityBegin declines, nothing for this
            // task is written.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            TypeTransferData(ts, status, "Status");
            TypeTransferData(ts, workMethod, "WorkMethod");
            TypeTransferData(ts, isMilestone, "IsMilestone");
            TypeTransferData(ts, priority, "Priority");
            // With IgnoreEnumsNotSet on, a zero-valued PredefinedType is left out. Otherwise it is
            // written by name through ToString("G").
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcTaskTypeEnum))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
        }
    }
}
