using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3;

/// <summary>
/// Typically a composite of other occurrences such as structural elements, entities
/// of IfcBuildingElement, entities of IfcDistributionElement, or the spatial structure
/// element of IfcSpace. In general it defines an element group where the various
/// elements are associated with each other using the Decomposes relationship.
/// EQUALS: SELF: IfcRoot.GlobalId : 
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
///EQUALS:  IfcElement.HasProjections : 
///EQUALS:  IfcElementAssembly.AssemblyPlace : 
///EQUALS:  IfcElementAssembly.PredefinedType : 
/// </summary>
public class IfcElementAssembly : IfcElement
{
    //Attributes
    IfcAssemblyPlaceEnum assemblyPlace;
    /// <summary>
    /// Both enums keep their default values when the attributes are missing or unparsable.
    /// </summary>
    IfcElementAssemblyTypeEnum predefinedType;

    //Methods
    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        DebugEnum(assemblyPlace.ToString("G"), ref ds.firstAttrib);
        DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

        if (ds.nesting == 0)
            Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCELEMENTASSEMBLY";
    }

    //===================
    // get Attributes
    //===================
    public IfcAssemblyPlaceEnum AssemblyPlace { get { return assemblyPlace; } }
    public IfcElementAssemblyTypeEnum PredefinedType { get { return predefinedType; } }

    //=========================
    // additional methods
    //=========================
    // step read
    public override void ReadStep(IfcReadStruct rs)
    {
        // Product and element attributes come before AssemblyPlace and PredefinedType in the
        // record.
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        RStepDelimiter d = RStepDelimiter.Komma;
        string str;
        // AssemblyPlace is optional and is always followed by a comma, because PredefinedType
        // comes after it.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out str))
            Enum.TryParse(str, out assemblyPlace);

        // Only PredefinedType, the final attribute, can be followed by the closing parenthesis.
        if (rs.reader.nesting == 0)
            d = RStepDelimiter.KommaParen;

        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out str))
            Enum.TryParse(str, out predefinedType);
    }

    //=======================
    // TransferData (Export)
    // ======================
    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0)
        {
            // This assembly opens the entity, which lets the IfcElement base transfer its tag once
            // nesting is raised.
            if (!ts.EntityBegin(TypeString()))
                return;
        }

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        // Each enum is checked on its own, so one can be exported while the other is skipped.
        if (ts.IgnoreEnumsNotSet() == false || assemblyPlace != default(IfcAssemblyPlaceEnum))
        {
            ts.AddEnum("AssemblyPlace", assemblyPlace.ToString("G"));
        }

        if (ts.IgnoreEnumsNotSet() == false || predefinedType != default(IfcElementAssemblyTypeEnum))
        {
            ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        }

        if (ts.nesting == 0)
        {
            // Attachments are transferred once, after both enums.
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }


    public IfcElementAssembly() { }
}
