/*
 * A type object with no attributes of its own. Reading passes straight to the base, and debug
 * output nests the base's attributes.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcEnergyConversionDeviceType : IfcDistributionFlowElementType
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
            {
                Console.WriteLine(" ... ");
            }
        }

        public override string TypeString()
        {
            return "IFCENERGYCONVERSIONDEVICETYPE";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // At nesting 0, when this class itself is being transferred, nothing is sent. Only
            // calls from a subclass's TransferData, made with nesting raised, reach the base.
            if (ts.nesting == 0) { return; }
            base.TransferData(ts);
        }
    }
}
