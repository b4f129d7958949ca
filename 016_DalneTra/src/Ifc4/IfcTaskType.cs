/*
 * Keeps the predefined type and work method of a task type on top of IfcTypeProcess. It reads,
 * prints and transfers them after the base attributes. Outer-level closing is left to the call at
 * nesting 0.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IfcTaskType
    /// </summary>
    public class IfcTaskType : IfcTypeProcess
    {
        private IfcTaskTypeEnum predefinedType;
        private IfcLabel workMethod;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(workMethod, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCTASKTYPE";
        }
        public IfcTaskTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }
        public IfcLabel WorkMethod
        {
            get { return workMethod; }
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;
            String value;

            // The enum is read as required. An unparsable token still leaves predefinedType at its
            // zero value through TryParse.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out value))
                Enum.TryParse(value, out predefinedType);

            // The delimiter switches here because workMethod is the last attribute and closes the
            // record when this type is outermost.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                workMethod = new IfcLabel(value);

        }
        public override void TransferData(IfcTransfer ts)
        {
            // A subclass calls in with nesting above 0, so the entity is begun only once, by the
            // outermost level.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcTaskTypeEnum))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            TypeTransferData(ts, workMethod, "WorkMethod");

            if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
        }
    }
}
