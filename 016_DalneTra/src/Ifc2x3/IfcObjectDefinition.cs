/*
 * Passes reading, debug printing and transfer straight to the root base class and adds no
 * attributes.
 */
using DalneTra.Core;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcObjectDefinition : IfcRoot
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        public override string TypeString() { return "IFCOBJECTDEFINITION"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        /// <summary>
        /// Transfers nothing at nesting zero, so it contributes data only when a subclass's
        /// transfer has already opened the entity.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                return;
            base.TransferData(ts);
        }
    }
}
