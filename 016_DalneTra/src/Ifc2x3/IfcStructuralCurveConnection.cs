/*
 * Adds no attributes of its own to IfcStructuralConnection. It supplies the type string and,
 * unlike its base, produces a complete transfer entity at top level. ReadStep delegates without
 * raising nesting, so the base reads as the outermost class and ends the record itself.
 */
using System;
using System.Runtime.CompilerServices;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcStructuralCurveConnection : IfcStructuralConnection
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (0 == ds.nesting)
            {
                Console.WriteLine(")");
                return;
            }
        }

        public override string TypeString()
        {
            return "IFCSTRUCTURALCURVECONNECTION";
        }

        /// <summary>
        /// Nesting is left unchanged so that, at top level, the base reads appliedCondition with
        /// KommaParen as the record's last attribute.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // This is where EntityBegin happens for the whole entity, since the base returns early
            // at nesting 0.
            if (0 == ts.nesting && !ts.EntityBegin(TypeString()))
            {
                return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (0 == ts.nesting)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
