/*
 * Adds no attributes to IfcFeatureElementAddition, so ReadStep calls the base without raising
 * nesting and the base's last attribute closes the entity. TransferData still acts as the
 * outermost type: it begins the entity and lets the base chain add attributes with nesting raised.
 * It then transfers attached data and ends the entity.
 */
using System;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcProjectionElement : IfcFeatureElementAddition
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override String TypeString() { return "IFCPROJECTIONELEMENT"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (ts.EntityBegin(TypeString()) == false) return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
