/*
 * Root of both values and entities: the default ReadStep skips the whole current instance and
 * records an AttribUnknown error with its remaining text, and the default TransferData writes
 * nothing. The two protected helpers hand a type or select value to IfcTransfer, and write a
 * not-set entry when there is no value.
 */
using DalneTra.Step;

namespace DalneTra.Core
{
    public class IfcBase
    {
        public virtual string TypeString()
        {
            return "UNKNOWNTYPE";
        }

        public virtual void ReadStep(IfcReadStruct rs)
        {
            string rest;
            rest = rs.reader.SkipInstance();
            rs.reader.AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.AttribUnknown, string.Empty, rest);
        }

        #region transfer
        public virtual void TransferData(IfcTransfer ts)
        {
        }

        protected void TypeTransferData(IfcTransfer ts, IfcType type, string name)
        {
            if (type == null)
            {
                ts.AddTypeNotSet(name);
                return;
            }

            type.AddData(ts, name);
        }

        protected void SelectTransferData(IfcTransfer ts, IfcSelect ifcs, string name)
        {
            IfcType type = null;
            IfcBase ifcb = null;
            if (ifcs != null)
            {
                ifcb = ifcs.Ifcb;
                // Only one nested select is unwrapped. Content that is not an IfcType reaches
                // TypeTransferData as null and is written as not set.
                IfcSelect inner = ifcb as IfcSelect;
                if (inner != null)
                    ifcb = inner.Ifcb;
            }

            if (ifcb != null)
                type = ifcb as IfcType;

            TypeTransferData(ts, type, name);
        }
        #endregion
    }
}
