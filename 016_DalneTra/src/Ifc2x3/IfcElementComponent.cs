using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3;

/// <summary>
/// EQUALS:  SELF: IfcRoot.GlobalId : 
///EQUALS:  SELF: IfcRoot.OwnerHistory : 
///EQUALS:  SELF: IfcRoot.Name : 
///EQUALS:  SELF: IfcRoot.Description : 
///EQUALS:  SELF: IfcObject.ObjectType : 
///EQUALS:  SELF: IfcObject.IsDeclaredBy : 
///EQUALS:  SELF: IfcObject.Defines : 
///EQUALS:  SELF: IfcObject.ObjectTypeOf : 
///EQUALS:  SELF: IfcObject.HasContext : 
///EQUALS:  SELF: IfcObject.IsDefinedBy : 
///EQUALS:  SELF: IfcProduct.Representation : 
///EQUALS:  SELF: IfcProduct.ReferencedBy : 
///EQUALS:  SELF: IfcProduct.ObjectPlacement : 
///EQUALS:  SELF: IfcElement.Tag : 
///EQUALS:  SELF: IfcElement.ConnectedTo.KMARK : 
///EQUALS:  SELF: IfcElement.IsInterferedByElements : 
///EQUALS:  SELF: IfcElement.HasOpenings : 
///EQUALS:  SELF: IfcElement.FillsVoids : 
///EQUALS:  SELF: IfcElement.ConnectedFrom.KMARK : 
///EQUALS:  SELF: IfcElement.ContainedInStructure : 
/// </summary>
public class IfcElementComponent: IfcElement
{
    //Methods
    public override void DoDebug(ref DebugStruct ds)
    {
        // At nesting zero this type prints " ... " because IfcElementComponent is reached only
        // through its subtypes.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        if (ds.nesting == 0)
            Console.WriteLine(" ... ");
    }

    public override string TypeString()
    {
        return "IFCELEMENTCOMPONENT";
    }

    //=========================
    // additional methods
    //=========================
    // step read
    public override void ReadStep(IfcReadStruct rs)
    {
        // No attributes are added; the element read supplies every field and the closing
        // delimiter.
        base.ReadStep(rs);
    }


    //=======================
    // TransferData (Export)
    // ======================
    public override void TransferData(IfcTransfer ts)
    {
        // Transfer happens only when a subtype has already opened the entity; a direct call writes
        // nothing.
        if (ts.nesting == 0)
            return;

        base.TransferData(ts);
    }

    public IfcElementComponent() { }
}
