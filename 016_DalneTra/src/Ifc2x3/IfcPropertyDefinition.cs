/*
 * Adds no attributes over IfcRoot. Reading is passed straight to the base, and DoDebug prints an
 * ellipsis when this is the outermost debug level.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using Core;
    using Step;


    public class IfcPropertyDefinition : IfcRoot
    {

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCPROPERTYDEFINITION";
        }
        public override void ReadStep(Core.IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(Core.IfcTransfer ts)
        {
            // At nesting zero this type is being transferred on its own and sends nothing.
            // Subclasses raise nesting before calling in, so their calls pass through to IfcRoot.
            if (ts.nesting == 0)
                return;
            base.TransferData(ts);
        }

    }
}
