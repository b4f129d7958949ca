/*
 * Adds no attributes to IfcFeatureElement and forwards reading, debug printing and transfer
 * unchanged. At the outermost level it prints " ... " rather than ")" and transfers nothing.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc4
{
    public class IfcFeatureElementSubtraction : IfcFeatureElement
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) System.Console.WriteLine(" ... ");
        }

        public override string TypeString() { return "IFCFEATUREELEMENTSUBTRACTION"; }

        /// <summary>
        /// This is a plain pass-through. Nesting is left as is, so at top level the supertype's
        /// last attribute ends the record.
        /// </summary>
        public override void ReadStep(Core.IfcReadStruct rs) { base.ReadStep(rs); }

        public override void TransferData(Core.IfcTransfer ts)
        {
            if (ts.nesting == 0) return; // because of abstract supertype we must do nothing here
            base.TransferData(ts);
        }
    }
}
