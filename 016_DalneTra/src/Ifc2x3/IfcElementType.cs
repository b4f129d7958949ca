using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;

/// <summary>
/// A type specifies the commonly shared occurrence information.
/// It is mainly used as a supplemental element information in an occurrence-typed-occurrence
/// relationship for model view definition purposes, in order to supply the layer
/// of type information (which would normally be instantiated in repository or software
/// system).
/// The entity "IfcElementType" (and any inheriting entity) may be used to assign a standard
/// occurrence information known in the application to a number of occurrence objects.
/// EQUALS: SELF: IfcObject.ObjectType : 
///EQUALS:  SELF: IfcObject.IsDeclaredBy : 
///EQUALS:  SELF: IfcObject.Defines : 
///EQUALS:  SELF: IfcObject.IsDefinedBy : 
///EQUALS:  SELF: IfcTypeObject.Tag : 
///EQUALS:  SELF: IfcTypeObject.Name : 
///EQUALS:  SELF: IfcTypeObject.ApplicableOccurrence : 
///EQUALS:  SELF: IfcTypeObject.HasPropertySets : 
///EQUALS:  SELF: IfcPropertyDefinition.HasAssociations : 
///EQUALS:  SELF: IfcTypeObject.HasAssignments : 
///EQUALS:  SELF: IfcTypeProduct.Representations : 
///EQUALS:  SELF: IfcTypeProduct.RepresentationMaps :
///EQUALS:  IfcElementType.ElementType : 
/// </summary>
public class IfcElementType : IfcTypeProduct
{
    //Attributes
    IfcLabel elementType;

    //Methods
    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        IfcType.DebugType(elementType, ref ds.firstAttrib);

        if (ds.nesting == 0)
            Console.WriteLine(" ... ");
    }

    public override string TypeString()
    {
        return "IFCELEMENTTYPE";
    }

    //===================
    // get Attributes
    //===================
    public IfcLabel ElementType { get { return elementType; } }


    //=========================
    // read methods override
    //=========================
    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        RStepDelimiter d = RStepDelimiter.Komma;
        // ElementType is the last attribute of this type, so it takes the closing parenthesis at
        // the outermost level.
        if (rs.reader.nesting == 0)
            d = RStepDelimiter.KommaParen;

        string str;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out str))
            elementType = new(str);
    }

    //=========================
    // TransferData methods override
    // ========================
    public override void TransferData(IfcTransfer ts)
    {
        // Element types are exported only inside a subtype transfer; a direct top-level call
        // writes nothing.
        if (ts.nesting == 0)
            return;

        base.TransferData(ts);

        // ElementType follows the type product attributes, matching the STEP order.
        TypeTransferData(ts, elementType, "ElementType");
    }

    public IfcElementType() { }
}
