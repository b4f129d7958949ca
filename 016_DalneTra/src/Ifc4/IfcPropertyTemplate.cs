/*
 * Adds no attributes of its own, so DoDebug and ReadStep defer to IfcPropertyTemplateDefinition.
 * TransferData writes nothing when it is called as the root.
 */
using DalneTra.Core;
using System;

namespace DalneTra.Ifc4 {
public class IfcPropertyTemplate : IfcPropertyTemplateDefinition {

    // see: IfcPropertyTemplateDefinition
    // ENTITY IfcPropertyTemplate;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ++ds.nesting;
        base.DoDebug(ref ds);
        --ds.nesting;

        if (ds.nesting is 0) {
            // At nesting 0 only a " ... " marker is printed after the inherited output.
            Console.WriteLine(" ... ");
        }
    }

    public override string TypeString()
    {
        return "IFCPROPERTYTEMPLATE";
    }

    public override void ReadStep(IfcReadStruct rs)
    {
        // do nothing
        base.ReadStep(rs);
    }

    public override void TransferData(IfcTransfer ts)
    {
        // do nothing
        if (ts.nesting is 0) return;

        // Reached only from a nested call; at nesting 0 the method returns before anything is
        // written.
        base.TransferData(ts);
    }
    public IfcPropertyTemplate() { }
}}
