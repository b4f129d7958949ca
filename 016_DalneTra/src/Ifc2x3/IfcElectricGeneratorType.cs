using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3;

/// <summary>
/// A type specifies the commonly shared occurrence information.
/// Electric generators in general are components that convert
/// non-electrical energy, mostly chemical, into electrical energy. 
/// They are either isolated or coupled with motors (e.g. diesel engines)
/// or machines (e.g. turbines) to define an assembly.
/// Attributes:
///  PredefinedType : IfcElectricGeneratorTypeEnum : The predefined generator
///    type that identifies the operational type of the electric generator.
///  EQUALS  : SELF\IfcTypeObject.Tag : 
/// EQUALS:   SELF\IfcTypeObject.Name : 
///EQUALS :  SELF\IfcTypeObject.ApplicableOccurrence : 
///EQUALS :  SELF\IfcTypeObject.HasPropertySets : 
///EQUALS :  SELF\IfcPropertyDefinition.HasAssociations : 
///EQUALS :  SELF\IfcTypeObject.HasAssignments : 
///EQUALS :  SELF\IfcTypeProduct.Representations : 
///EQUALS :  SELF\IfcTypeProduct.RepresentationMaps : 
///EQUALS :  SELF\IfcDistributionFlowElementType.Tag : 
///EQUALS :  SELF\IfcEnergyConversionDeviceType.PredefinedType : 
///EQUALS :  IfcElectricGeneratorType.PredefinedType : 
/// </summary>
public class IfcElectricGeneratorType : IfcEnergyConversionDeviceType
{
    //Attributes
    IfcElectricGeneratorTypeEnum predefinedType;

    //Methods
    public override void DoDebug(ref DebugStruct ds)
    {
        // Raising the nesting level stops the base class printing the closing parenthesis, so only
        // this outermost override ends the debug line.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        // The enum name is printed with the "G" format, which gives the member name rather than
        // its numeric value.
        DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

        if (ds.nesting == 0)
            Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCELECTRICGENERATORTYPE";
    }


    // get Attributes
    public IfcElectricGeneratorTypeEnum PredefinedType { get { return predefinedType; } }

    //=========================
    // additional methods
    //=========================
    // step read
    public override void ReadStep(IfcReadStruct rs)
    {
        // Base attributes are read first because STEP lists inherited attributes before the
        // subtype's own attributes.
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter d = RStepDelimiter.Komma;
        // At nesting zero this is the last attribute of the entity, so the reader expects the
        // closing parenthesis instead of a comma.
        if (rs.reader.nesting == 0)
            d = RStepDelimiter.KommaParen;

        string str;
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
            // Only the outermost call opens the entity; when EntityBegin refuses it, nothing is
            // written for this instance.
            if (!ts.EntityBegin(TypeString()))
                return;
        }

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        // When unset enums are ignored, a value equal to the enum default is treated as unset and
        // is skipped.
        if (ts.IgnoreEnumsNotSet() == false || predefinedType != default(IfcElectricGeneratorTypeEnum))
        {
            ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        }


        if (ts.nesting == 0)
        {
            // Attached data and the entity end are written once, by the outermost call, after all
            // attributes have been written.
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }

    public IfcElectricGeneratorType() { }
}
