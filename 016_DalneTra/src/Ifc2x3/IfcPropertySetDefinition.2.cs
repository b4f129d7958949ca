/*
 * Adds no attributes over IfcPropertyDefinition. It passes reading to the base and prints an
 * ellipsis when it is the outermost debug level.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using Core;
    using Step;


    public class IfcPropertySetDefinition : IfcPropertyDefinition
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
            return "IFCPROPERTYSETDEFINITION";
        }
        public override void ReadStep(Core.IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(Core.IfcTransfer ts)
        {
            // Nothing is transferred when this is the top-level call. Subclasses such as
            // IfcPropertySet raise nesting first, so their calls continue up the chain.
            if (ts.nesting == 0)
                return;
            base.TransferData(ts);
        }

    }
}
