/*
 * Passes reading, debug printing and transfer through to IfcElement without adding attributes of
 * its own. At the outermost level it transfers nothing and prints " ... " instead of a closing
 * parenthesis.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc4
{
    public class IfcFeatureElement : IfcElement
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) System.Console.WriteLine(" ... ");
        }

        public override string TypeString() { return "IFCFEATUREELEMENT"; }

        /// <summary>
        /// Nesting is not raised here. When this is read as the outermost entity, the supertype's
        /// last attribute therefore ends the record.
        /// </summary>
        public override void ReadStep(Core.IfcReadStruct rs) { base.ReadStep(rs); }

        public override void TransferData(Core.IfcTransfer ts)
        {
            if (ts.nesting == 0) return; // because of abstract supertype we must do nothing here
            base.TransferData(ts);
        }
    }
}
