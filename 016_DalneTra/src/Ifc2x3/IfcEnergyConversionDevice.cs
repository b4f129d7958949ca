/*
 * Adds no attributes of its own. Reading defers wholly to the distribution flow element base, and
 * transfer wraps the inherited attributes in one entity record when this is the outermost type.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcEnergyConversionDevice : IfcDistributionFlowElement
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCENERGYCONVERSIONDEVICE";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens the entity, and if EntityBegin declines the type,
            // nothing is transferred.
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(TypeString()))
                    return;
            }
            // Raising nesting makes the base calls skip their own begin and end steps.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Attached data and the entity close are sent once, after all inherited attributes.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
