/*
 * Adds a required rail-head distance, held as a positive length measure, to the linear element it
 * extends. Read, debug and transfer each run the base first under raised nesting and then handle
 * this value as the last attribute.
 */
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using System;

namespace DalneTra.Ifc4
{
    public class IfcAlignmentCant : IfcLinearElement
    {
        private IfcPositiveLengthMeasure railHeadDistance;

        public override void DoDebug(ref DebugStruct ds)
        {
            // Only the nesting-0 call prints the closing parenthesis after the distance.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugType(railHeadDistance, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override String TypeString() { return "IFCALIGNMENTCANT"; }
        public IfcPositiveLengthMeasure RailHeadDistance
        {
            get
            {
                return railHeadDistance;
            }
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            String attrib;
            // The attribute text is handed unchanged to the IfcPositiveLengthMeasure constructor;
            // if nothing is read, the field keeps its prior value.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib)) railHeadDistance = new IfcPositiveLengthMeasure(attrib);
        }
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                // A false EntityBegin ends the transfer with nothing sent.
                if (!ts.EntityBegin(TypeString())) return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The measure goes through TypeTransferData under the name "RailHeadDistance", not
            // through AddEnum.
            TypeTransferData(ts, railHeadDistance, "RailHeadDistance");
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
