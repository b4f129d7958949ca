/*
 * Holds one optional label for a presentation style. ReadStep fills it from a STEP attribute and
 * DoDebug prints it. Subclasses can wrap their own reading and printing around these methods
 * through the shared nesting counters.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Io;
using DalneTra.DbInt;

namespace DalneTra.Ifc2x3
{
    public class IfcPresentationStyle : IfcEntity
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(name, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        public override String TypeString() { return "IFCPRESENTATIONSTYLE"; }

        private IfcLabel name;
        public IfcLabel Name { get { return name; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter nextDelimiter = RStepDelimiter.Komma;
            // At nesting zero this is the outermost type, so its last attribute is followed by the
            // entity's closing parenthesis rather than a comma.
            if (rs.reader.nesting == 0) nextDelimiter = RStepDelimiter.KommaParen;

            String tempstr;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, nextDelimiter, out tempstr))
                this.name = new IfcLabel(tempstr);
        }
    }
}
