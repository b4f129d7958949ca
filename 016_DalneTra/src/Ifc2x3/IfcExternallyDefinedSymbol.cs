/*
 * A symbol kept as an external reference, adding no attributes. ReadStep does not raise nesting,
 * so the base reads name as the record's last attribute.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcExternallyDefinedSymbol : IfcExternalReference
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The debug line is closed only at nesting 0.
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCEXTERNALLYDEFINEDSYMBOL";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}
