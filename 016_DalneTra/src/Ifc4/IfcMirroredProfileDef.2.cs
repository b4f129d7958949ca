/*
 * Mirrored derived profile with no attributes of its own: ReadStep hands reading to the base
 * without raising nesting, and DoDebug only adds the closing ) when it is the outermost call.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcMirroredProfileDef : IfcDerivedProfileDef
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if(ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCMIRROREDPROFILEDEF"; }
        public override void ReadStep(IfcReadStruct rs) { base.ReadStep(rs); }
    }
}
