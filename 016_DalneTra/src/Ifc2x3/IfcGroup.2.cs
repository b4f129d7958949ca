/*
 * Adds no attributes to its object base, so ReadStep passes through without raising nesting.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcGroup : IfcObject
{

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        if(ds.nesting==0)
            Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCGROUP"; }

    public override void ReadStep(IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }

    public override void TransferData(IfcTransfer ts)
    {
        // TransferData wraps the base call so that only the outermost call begins the entity,
        // writes attached data and ends it.
        if(ts.nesting==0 && !ts.EntityBegin(TypeString()))
            return;
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        if(ts.nesting==0)
        {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}
}
