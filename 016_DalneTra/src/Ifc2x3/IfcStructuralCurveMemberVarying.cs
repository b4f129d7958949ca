/*
 * Adds no attributes to IfcStructuralCurveMember. It gives its own type string and wraps the base
 * transfer in a complete entity at top level. ReadStep delegates without touching nesting, so at
 * nesting 0 the base reads predefinedType as the closing attribute with KommaParen.
 */
using System;
using System.Runtime.CompilerServices;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcStructuralCurveMemberVarying : IfcStructuralCurveMember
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
            return "IFCSTRUCTURALCURVEMEMBERVARYING";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting here would make the base read its last attribute with Komma at top
            // level.
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // The entity is begun under this class's own type string, so the output names the
            // varying subtype.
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
