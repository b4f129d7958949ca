/*
 * Reads, prints and transfers a procedure: a process subtype with an identifier, a required enum
 * type and an optional user-defined type label. Each method first runs the IfcProcess chain with
 * the nesting counter raised, so the base levels neither end the record nor end the transfer. It
 * then handles these three attributes in record order. TransferData opens and closes the entity
 * only at the outermost level, and calls TransferAttached just before it ends.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcProcedure : IfcProcess
    {
        private IfcIdentifier procedureID;
        private IfcProcedureTypeEnum procedureType;
        private IfcLabel userDefinedProcedureType; // OPTIONAL;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(procedureID, ref ds.firstAttrib);
            DebugEnum(procedureType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(userDefinedProcedureType, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCPROCEDURE";
        }

        public IfcIdentifier ProcedureID
        {
            get { return procedureID; }
        }

        public IfcProcedureTypeEnum ProcedureType
        {
            get { return procedureType; }
        }

        public IfcLabel UserDefinedProcedureType
        {
            get { return userDefinedProcedureType; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = RStepDelimiter.Komma;
            string r;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out r))
            {
                procedureID = new IfcIdentifier(r);
            }
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out r))
            {
                // If the enum text does not parse, TryParse sets procedureType to its default zero
                // value.
                Enum.TryParse(r, out procedureType);
            }
            if (rs.reader.nesting == 0)
            {
                delim = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out r))
            {
                userDefinedProcedureType = new IfcLabel(r);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // At nesting 0 the entity is begun here; if EntityBegin returns false, nothing is
            // transferred.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
            {
                return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            TypeTransferData(ts, procedureID, nameof(ProcedureID));
            // A zero enum value is sent only when IgnoreEnumsNotSet returns false. For example, a
            // failed parse that left 0 is dropped when IgnoreEnumsNotSet returns true.
            if (!ts.IgnoreEnumsNotSet() || procedureType != 0)
            {
                ts.AddEnum(nameof(ProcedureType), procedureType.ToString("G"));
            }
            TypeTransferData(ts, userDefinedProcedureType, nameof(UserDefinedProcedureType));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
