/*
 * Adds an optional long name to the IfcSystem attributes, and reads, prints and exports it after
 * the base. Through the shared nesting counter, only the outermost call opens and closes the
 * record.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcZone : IfcSystem
    {
        override public void DoDebug(ref DebugStruct ds)
        {
            ds.nesting += 1;
            base.DoDebug(ref ds);
            ds.nesting -= 1;

            IfcType.DebugType(LongName, ref ds.firstAttrib);
            
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        override public string TypeString() { return "IFCZONE"; }

        private IfcLabel longName;
        public IfcLabel LongName { get { return longName; } }
        
        override public void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting += 1;
            base.ReadStep(rs);
            rs.reader.nesting -= 1;

            var delim = RStepDelimiter.Komma;
            // LongName is the last attribute, so the closing parenthesis is expected only when no
            // subclass is reading.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string sbuf))
                longName = new(sbuf);

            return;
        }

        override public void TransferData(IfcTransfer ts)
        {
            // Outermost call starts the record, and stops if EntityBegin declines.
            if (ts.nesting == 0) if (ts.EntityBegin(TypeString()) == false) return;
            ts.nesting += 1;
            base.TransferData(ts);
            ts.nesting -= 1;

            // The long name is exported after all inherited attributes, matching its position in
            // the record.
            IfcBase.TypeTransferData(ts, LongName, "LongName");

            
            if (ts.nesting == 0) 
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
