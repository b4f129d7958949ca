/*
 * Adds no attributes of its own, so DoDebug and ReadStep defer to IfcPropertyDefinition.
 * TransferData writes nothing when it is called as the root, and passes on to the base only when
 * nested.
 */
using DalneTra.Core;
using System;

namespace DalneTra.Ifc4 {
public class IfcPropertyTemplateDefinition : IfcPropertyDefinition {

    // see: IfcPropertyDefinition
    // ENTITY IfcPropertyTemplateDefinition;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ++ds.nesting;
        base.DoDebug(ref ds);
        --ds.nesting;

        if (ds.nesting is 0) {
            // When this is the outermost call, a " ... " marker is printed instead of a closing
            // parenthesis.
            Console.WriteLine(" ... ");
        }
    }

    public override string TypeString()
    {
        return "IFCPROPERTYTEMPLATEDEFINITION";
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

        // Reached only when nesting is non-zero; a root call returns before EntityBegin or any
        // attribute is written.
        base.TransferData(ts);
    }
    public IfcPropertyTemplateDefinition() { }
}}
