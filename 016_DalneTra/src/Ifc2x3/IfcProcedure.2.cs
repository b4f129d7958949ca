/*
 * Reads, prints and transfers a procedure's identifier, type enum and optional user-defined type,
 * after the attributes handled by IfcProcess. Each method raises the shared nesting counter around
 * its base call. Inherited code then knows it is not the outermost type and leaves closing,
 * beginning and ending the entity to this class. TransferData opens the entity, lets the base
 * chain add its attributes, adds its own, then transfers attached data and closes the entity.
 */
using System;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Io;
using DalneTra.DbInt;

namespace DalneTra.Ifc2x3
{
    public class IfcProcedure : IfcProcess
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(procedureID, ref ds.firstAttrib);
            DebugEnum(procedureType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(userDefinedProcedureType, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override String TypeString() { return "IFCPROCEDURE"; }

        private IfcIdentifier procedureID;
        public IfcIdentifier ProcedureID { get { return procedureID; } }
        private IfcProcedureTypeEnum procedureType;
        public IfcProcedureTypeEnum ProcedureType { get { return procedureType; } }
        private IfcLabel userDefinedProcedureType;
        public IfcLabel UserDefinedProcedureType { get { return userDefinedProcedureType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting makes the base classes end their last attribute with a comma, since
            // this class's attributes still follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter nextDelimiter = RStepDelimiter.Komma;

            String tempstr;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, nextDelimiter, out tempstr))
                this.procedureID = new IfcIdentifier(tempstr);

            // If the token is not a name in IfcProcedureTypeEnum, TryParse sets the field to the
            // enum's default value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, nextDelimiter, out tempstr))
                Enum.TryParse(tempstr, out procedureType);

            // Only the outermost type's last attribute is followed by ')'. For a plain
            // IfcProcedure nesting is 0 here; a subclass reading through this method would see 1
            // and keep the comma.
            if (rs.reader.nesting == 0) nextDelimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, nextDelimiter, out tempstr))
                this.userDefinedProcedureType = new IfcLabel(tempstr);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // If EntityBegin refuses the entity, nothing at all is transferred.
            if (ts.nesting == 0)
                if (ts.EntityBegin(TypeString()) == false) return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            TypeTransferData(ts, procedureID, "ProcedureID");
            // The enum is left out only when the transfer ignores unset enums and the value is
            // NotDefined; every other case adds it.
            if ((ts.IgnoreEnumsNotSet() == false) || (procedureType != IfcProcedureTypeEnum.NotDefined))
                ts.AddEnum("ProcedureType", procedureType.ToString("G"));
            TypeTransferData(ts, userDefinedProcedureType, "UserDefinedProcedureType");

            if (ts.nesting == 0)
            {
                // Attached data and the entity end are written once, by the outermost call only.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
