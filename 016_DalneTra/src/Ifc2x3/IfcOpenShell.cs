/*
 * Adds no attributes of its own: reading is left entirely to the face-set base, and DoDebug only
 * closes the printed record when it is the outermost call.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcOpenShell : IfcConnectedFaceSet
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

        public override string TypeString() { return "IFCOPENSHELL"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}
