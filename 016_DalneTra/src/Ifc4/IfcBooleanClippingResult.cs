/*
 * Names a Boolean result variant that adds no attributes. Reading and debug output go to the base,
 * and only the outermost debug call prints the closing parenthesis.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc4
{
    public class IfcBooleanClippingResult : IfcBooleanResult
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCBOOLEANCLIPPINGRESULT"; }
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

    }
}
