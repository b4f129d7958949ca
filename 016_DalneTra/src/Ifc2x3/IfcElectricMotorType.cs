using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3;

/// <summary>
/// A type specifies the commonly shared occurrence information.
/// Electric motors in general are components that convert electrical energy
/// into non-electrical energy, mostly kinetic (rotation or translation).
/// Attributes:
///   PredefinedType : IfcElectricMotorTypeEnum : The predefined motor
///     type that identifies the operational type of the electric motor.
/// EQUALS: SELF\IfcTypeObject.Tag : 
///EQUALS:  SELF\IfcTypeObject.Name : 
///EQUALS:  SELF\IfcTypeObject.ApplicableOccurrence : 
///EQUALS:  SELF\IfcTypeObject.HasPropertySets : 
///EQUALS:  SELF\IfcPropertyDefinition.HasAssociations : 
///EQUALS:  SELF\IfcTypeObject.HasAssignments : 
///EQUALS:  SELF\IfcTypeProduct.Representations : 
///EQUALS:  SELF\IfcTypeProduct.RepresentationMaps : 
///EQUALS:  SELF\IfcDistributionFlowElementType.Tag : 
///EQUALS:  SELF\IfcEnergyConversionDeviceType.PredefinedType : 
///EQUALS:  IfcElectricMotorType.PredefinedType : 
/// </summary>
public class IfcElectricMotorType : IfcEnergyConversionDeviceType
{
    //Attributes
    IfcElectricMotorTypeEnum predefinedType;

    //Methods
    public override void DoDebug(ref DebugStruct ds)
    {
        // Nesting is raised during the base call so the closing parenthesis is printed only once,
        // at the outermost level.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

        if (ds.nesting == 0)
            Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCELECTRICMOTORTYPE";
    }
    public IfcElectricMotorTypeEnum PredefinedType { get { return predefinedType; } }

    //=========================
    // additional methods
    //=========================
    // step read
    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        // Every inherited attribute is followed by a comma; only the final predefined type at
        // nesting zero ends with the closing parenthesis.
        RStepDelimiter d = RStepDelimiter.Komma;
        if (rs.reader.nesting == 0)
            d = RStepDelimiter.KommaParen;

        string str;
        // If the enum text has no matching member, predefinedType keeps its default value.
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
            // A nested call skips EntityBegin because the outermost subtype has already opened the
            // entity.
            if (!ts.EntityBegin(TypeString()))
                return;
        }

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        // The enum default is treated as "not set", so it is left out when IgnoreEnumsNotSet
        // returns true.
        if (ts.IgnoreEnumsNotSet() == false || predefinedType != default(IfcElectricMotorTypeEnum))
        {
            ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        }


        if (ts.nesting == 0)
        {
            // Attachments are transferred only at the outermost level, so each entity sends them
            // once.
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }

    public IfcElectricMotorType() { }
}
