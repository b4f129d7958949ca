/*
 * Reads, prints and transfers a project order's required identifier, required type enum and
 * optional status, following IfcControl's attributes. The shared nesting counter lets the base
 * chain add its part with commas. The entity's closing parenthesis, the printed line end, and the
 * transfer's begin and end are left to the outermost type.
 */
using System;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcProjectOrder : IfcControl
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(iD, ref ds.firstAttrib);
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(status, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override String TypeString() { return "IFCPROJECTORDER"; }

        private IfcIdentifier iD;
        public IfcIdentifier ID { get { return iD; } }

        private IfcProjectOrderTypeEnum predefinedType;
        public IfcProjectOrderTypeEnum PredefinedType { get { return predefinedType; } }

        private IfcLabel status;
        public IfcLabel Status { get { return status; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter nextDelimiter = RStepDelimiter.Komma;

            String tempstr;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, nextDelimiter, out tempstr))
                this.iD = new IfcIdentifier(tempstr);
            // A token that is not a member name of IfcProjectOrderTypeEnum sets predefinedType to
            // the enum's default value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, nextDelimiter, out tempstr))
                Enum.TryParse(tempstr, out predefinedType);

            // Status is the last attribute; for a top-level order nesting is 0 here, so it must be
            // followed by ')'.
            if (rs.reader.nesting == 0) nextDelimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, nextDelimiter, out tempstr))
                this.status = new IfcLabel(tempstr);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Nothing is transferred when EntityBegin returns false.
            if (ts.nesting == 0)
                if (ts.EntityBegin(TypeString()) == false) return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            TypeTransferData(ts, iD, "ID");
            // The enum is skipped only when unset enums are ignored and the value is not_set;
            // every other combination adds it.
            if ((ts.IgnoreEnumsNotSet() == false) || (predefinedType != IfcProjectOrderTypeEnum.not_set))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            TypeTransferData(ts, status, "Status");

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
