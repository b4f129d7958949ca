/*
 * Adds no attributes: ReadStep hands off to the base without raising nesting, so the base ends the
 * attribute list itself, while DoDebug closes the printed record.
 */
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using System;

namespace DalneTra.Ifc4
{
    public class IfcAdvancedBrep : IfcManifoldSolidBrep
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override String TypeString() { return "IFCADVANCEDBREP"; }
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}
