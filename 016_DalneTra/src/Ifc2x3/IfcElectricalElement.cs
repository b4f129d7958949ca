using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3;

/// <summary>
/// IfcElectricalElement is an abstraction of any of the electrical devices
/// within an electrical system, such as distribution board, transformer,
/// control equipment, lighting equipment, or heating, air-conditioning,
/// or ventilation equipment.
///EQUALS:  SELF\IfcRoot.GlobalId : 
///EQUALS:  SELF\IfcRoot.OwnerHistory : 
///EQUALS:  SELF\IfcRoot.Name : 
///EQUALS:  SELF\IfcRoot.Description : 
///EQUALS:  SELF\IfcObject.ObjectType : 
///EQUALS:  SELF\IfcObject.IsDeclaredBy : 
///EQUALS:  SELF\IfcObject.Defines : 
///EQUALS:  SELF\IfcObject.ObjectTypeOf : 
///EQUALS:  SELF\IfcObject.HasContext : 
///EQUALS:  SELF\IfcObject.IsDefinedBy : 
///EQUALS:  SELF\IfcObject.HasAssociations : 
///EQUALS:  SELF\IfcProduct.Representation : 
///EQUALS:  SELF\IfcProduct.ReferencedBy : 
///EQUALS:  SELF\IfcProduct.ObjectPlacement : 
///EQUALS:  SELF\IfcElement.Tag : 
///EQUALS:  SELF\IfcElement.ConnectedTo.KMARK : 
///EQUALS:  SELF\IfcElement.IsInterferedByElements : 
///EQUALS:  SELF\IfcElement.HasOpenings : 
///EQUALS:  SELF\IfcElement.FillsVoids : 
///EQUALS:  SELF\IfcElement.ConnectedFrom.KMARK : 
///EQUALS:  SELF\IfcElement.ContainedInStructure : 
///EQUALS:  SELF\IfcElectricalElement : 
/// </summary>
public class IfcElectricalElement : IfcElement
{
    //Methods
    public override void DoDebug(ref DebugStruct ds)
    {
        // Nesting is raised so that base output does not close the line; this class then closes it
        // because it is the outermost type.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        if (ds.nesting == 0)
            Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCELECTRICALELEMENT";
    }

    //=========================
    // additional methods
    //=========================
    // step read
    public override void ReadStep(IfcReadStruct rs)
    {
        // The reader nesting is not raised, so at the outer level the base class reads its last
        // attribute with the closing delimiter.
        base.ReadStep(rs);
    }


    //=======================
    // TransferData (Export)
    // ======================
    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0)
        {
            // This concrete type is the one that opens the entity, which lets the abstract
            // IfcElement base run its transfer.
            if (!ts.EntityBegin(TypeString()))
                return;
        }

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        if (ts.nesting == 0)
        {
            // Attachments are sent after the element attributes, and only when this is the
            // outermost call.
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }

    public IfcElectricalElement() { }
}
