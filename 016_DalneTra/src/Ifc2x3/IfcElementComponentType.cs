/*
 * Element component type that adds no attributes of its own; each of its methods only passes
 * through to IfcElementType.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3;

public class IfcElementComponentType: IfcElementType
{
    //Methods
    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        if (ds.nesting == 0)
            Console.WriteLine(" ... ");
    }

    public override string TypeString()
    {
        return "IFCELEMENTCOMPONENTTYPE";
    }

    //=========================
    // additional methods
    //=========================
    // step read
    public override void ReadStep(IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }


    //=======================
    // TransferData (Export)
    // ======================
    public override void TransferData(IfcTransfer ts)
    {
        // At nesting zero nothing is exported, so this type is never written as its own record;
        // subtypes reach it with nesting raised.
        if (ts.nesting == 0)
            return;

        base.TransferData(ts);
    }

    public IfcElementComponentType() { }
}
