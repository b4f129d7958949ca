using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3;

/// <summary>
/// A system is defined generally as a set of components or parts that together form a complex
/// unit. A system is used to aggregate occurrences into a meaningful functional assembly.
/// An electrical circuit is a structural entity that comprises interconnected components to
/// conduct an electric current. PredefinedType attribute from IfcSystem indicating whether or not
/// the circuit is ring, radial or mesh. To relate this system to products (i.e. electrical conductors
/// or elements with terminals, use IfcRelAssignsToGroup.
/// EQUALS: SELF\IfcSystem.IsGrouped.RelatedObjects : [0:1] = IfcElectricalCircuit; 
/// </summary>
public class IfcElectricalCircuit: IfcSystem
{
    //Methods
    public override void DoDebug(ref DebugStruct ds)
    {
        // The system attributes are printed by the base class; this level only closes the line at
        // the outermost level.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        if (ds.nesting == 0)
            Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCELECTRICALCIRCUIT";
    }

    //=========================
    // additional methods
    //=========================
    // step read
    public override void ReadStep(IfcReadStruct rs)
    {
        // No attributes are added, so the base read must handle the closing delimiter itself at
        // nesting zero.
        base.ReadStep(rs);
    }


    //=======================
    // TransferData (Export)
    // ======================
    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0)
        {
            // The circuit opens the entity under its own type string, so the output names
            // IFCELECTRICALCIRCUIT rather than the base type.
            if (!ts.EntityBegin(TypeString()))
                return;
        }

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        if (ts.nesting == 0)
        {
            // Attached relations are written only at the top level, right before the entity is
            // closed.
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }

    public IfcElectricalCircuit() { }
}
