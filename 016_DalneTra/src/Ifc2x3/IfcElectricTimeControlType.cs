using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3;

/// <summary>
/// A type specifies the commonly shared occurrence information.
/// Electric time controller is a flow controller that electrically delays
/// the flow of electricity.
/// EQUALS: SELF\IfcTypeObject.Tag : 
/// EQUALS:  SELF.IfcDistributionFlowElementType.Tag : 
/// EQUALS:  SELF.IfcFlowControllerType.Tag : 
/// EQUALS:  SELF.IfcFlowControllerType.PredefinedType : 
/// EQUALS:  IfcElectricTimeControlType.PredefinedType : 
/// EQUALS:  SELF\IfcTypeObject.Name : 
/// EQUALS:  SELF\IfcTypeObject.ApplicableOccurrence : 
/// EQUALS:  SELF\IfcTypeObject.HasPropertySets : 
/// EQUALS:  SELF\IfcPropertyDefinition.HasAssociations : 
/// EQUALS:  SELF\IfcTypeObject.HasAssignments : 
/// EQUALS:  SELF\IfcTypeProduct.Representations : 
/// EQUALS:  SELF\IfcTypeProduct.RepresentationMaps : 
/// </summary>
public class IfcElectricTimeControlType : IfcFlowControllerType
{
    //Attributes
    IfcElectricTimeControlTypeEnum predefinedType;

    //Methods
    public override void DoDebug(ref DebugStruct ds)
    {
        // The nesting count makes base debug output leave the line open, so this class can add its
        // enum before closing it.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

        if (ds.nesting == 0)
            Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCELECTRICTIMECONTROLTYPE";
    }
    public IfcElectricTimeControlTypeEnum PredefinedType { get { return predefinedType; } }

    // step read
    public override void ReadStep(IfcReadStruct rs)
    {
        // The nesting count tells the base reader that more attributes follow, so it keeps the
        // comma delimiter.
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter d = RStepDelimiter.Komma;
        if (rs.reader.nesting == 0)
            d = RStepDelimiter.KommaParen;

        string str;
        // Only a successful read is parsed; an unparsable name keeps the enum default.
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
            // EntityBegin can refuse the entity, and then no part of it is transferred.
            if (!ts.EntityBegin(TypeString()))
                return;
        }

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        // When unset enums are ignored, the default enum member is never exported.
        if (ts.IgnoreEnumsNotSet() == false || predefinedType != default(IfcElectricTimeControlTypeEnum))
        {
            ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        }


        // Attached data is sent only after every inherited attribute has been transferred, and
        // only at the top level.
        if (ts.nesting == 0)
        {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
    public IfcElectricTimeControlType() { }
}
