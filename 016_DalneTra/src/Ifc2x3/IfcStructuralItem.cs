/*
 * Adds no attributes to IfcProduct. Its ReadStep only delegates, and its TransferData writes
 * nothing at nesting 0, so output comes only through subclasses that raise nesting first.
 */
using System;
using System.Runtime.CompilerServices;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcStructuralItem : IfcProduct
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (0 == ds.nesting)
            {
                // At top level the print ends with " ... " rather than a closing parenthesis.
                Console.WriteLine(" ... ");
                return;
            }
        }

        public override string TypeString()
        {
            return "IFCSTRUCTURALITEM";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (0 == ts.nesting)
            {
                return;
            }

            base.TransferData(ts);
        }
    }
}
