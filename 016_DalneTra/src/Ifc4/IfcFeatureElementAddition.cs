/*
 * Adds no attributes to IfcFeatureElement and only forwards reading, debug printing and transfer.
 * At the outermost level it prints " ... " and transfers nothing.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc4
{
    public class IfcFeatureElementAddition : IfcFeatureElement
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) System.Console.WriteLine(" ... ");
        }

        public override string TypeString() { return "IFCFEATUREELEMENTADDITION"; }

        /// <summary>
        /// Without a nesting increment, a top-level read lets the supertype chain close the record
        /// on its own final attribute.
        /// </summary>
        public override void ReadStep(Core.IfcReadStruct rs) { base.ReadStep(rs); }

        public override void TransferData(Core.IfcTransfer ts)
        {
            if (ts.nesting == 0) return; // because of abstract supertype we must do nothing here
            base.TransferData(ts);
        }
    }
}
