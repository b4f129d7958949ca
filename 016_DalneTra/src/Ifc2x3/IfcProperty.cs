/*
 * Reads and prints a property's required name and optional description, starting at the first
 * attribute without calling base.ReadStep. TransferData returns at nesting zero, so a plain
 * property is not transferred. When a subclass calls it with nesting raised, it adds the base data
 * and the description.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcProperty : IfcEntity
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        public override String TypeString() { return "IFCPROPERTY"; }

        private IfcIdentifier name;
        public IfcIdentifier Name { get { return name; } }
        private IfcText description;
        public IfcText Description { get { return description; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter nextDelimiter = RStepDelimiter.Komma;

            String tempstr;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, nextDelimiter, out tempstr))
                this.name = new IfcIdentifier(tempstr);
            // The description is the last attribute: at nesting zero it is followed by the closing
            // parenthesis, while a subclass that raises nesting before calling keeps the comma.
            if (rs.reader.nesting == 0) nextDelimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, nextDelimiter, out tempstr))
                this.description = new IfcText(tempstr);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                return;

            base.TransferData(ts);
            TypeTransferData(ts, description, "Description");
        }
    }
}
