/*
 * Defines four electric machine entities, a generator and a motor each as an occurrence and as a
 * type, and each adds a single predefined-type enum to its energy conversion base. All four share
 * one flow: ReadStep, DoDebug and TransferData raise a nesting counter, call the base, restore the
 * counter, then handle the enum. Inherited attributes therefore come first, and only the
 * zero-level call closes the record. The occurrences read the enum as Optional, the types as
 * Required.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

// CLI Convention: C# naming
namespace DalneTra.Ifc4;

/// <summary>
/// Generator occurrence; its enum stays 0 when the value is absent or unparsable.
/// </summary>
public class IfcElectricGenerator : IfcEnergyConversionDevice
{
    private IfcElectricGeneratorTypeEnum predefinedType;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(Enum.Format(typeof(IfcElectricGeneratorTypeEnum), value: predefinedType, format: "G"), ref ds.firstAttrib);
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    public override string TypeString() => "IFCELECTRICGENERATOR";
	public IfcElectricGeneratorTypeEnum PredefinedType { get { return predefinedType; } }
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		// The delimiter is Komma for nested calls; at nesting 0 this enum ends the record and
		// KommaParen is passed.
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			delimiter = RStepDelimiter.KommaParen;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string rawStr))
			Enum.TryParse<IfcElectricGeneratorTypeEnum>(rawStr, out predefinedType);
	}
	public override void TransferData(IfcTransfer ts)
	{
		// A refused EntityBegin at the top level ends the export before any attribute is added.
		if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
			return;
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0))
			ts.AddEnum("PredefinedType", Enum.Format(typeof(IfcElectricGeneratorTypeEnum), value: predefinedType, format: "G"));
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}

/// <summary>
/// Generator type entity; it uses the same enum type as the occurrence but reads it as Required.
/// </summary>
public class IfcElectricGeneratorType : IfcEnergyConversionDeviceType
{
    private IfcElectricGeneratorTypeEnum predefinedType;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(Enum.Format(typeof(IfcElectricGeneratorTypeEnum), value: predefinedType, format: "G"), ref ds.firstAttrib);
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    public override string TypeString() => "IFCELECTRICGENERATORTYPE";
	public IfcElectricGeneratorTypeEnum PredefinedType { get { return predefinedType; } }
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			delimiter = RStepDelimiter.KommaParen;
		// Required is passed to the reader, and the field is assigned only when the reader returns
		// true.
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string rawStr))
			Enum.TryParse<IfcElectricGeneratorTypeEnum>(rawStr, out predefinedType);
	}
	public override void TransferData(IfcTransfer ts)
	{
		if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
			return;
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		// When IgnoreEnumsNotSet is false, the enum is written even at 0; Enum.Format with "G"
		// gives the member name, or the number if no member matches.
		if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0))
			ts.AddEnum("PredefinedType", Enum.Format(typeof(IfcElectricGeneratorTypeEnum), value: predefinedType, format: "G"));
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}

/// <summary>
/// Motor occurrence, mirroring the generator occurrence with its own enum type.
/// </summary>
public class IfcElectricMotor : IfcEnergyConversionDevice
{
    private IfcElectricMotorTypeEnum predefinedType;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(Enum.Format(typeof(IfcElectricMotorTypeEnum), value: predefinedType, format: "G"), ref ds.firstAttrib);
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    public override string TypeString() => "IFCELECTRICMOTOR";
	public IfcElectricMotorTypeEnum PredefinedType { get { return predefinedType; } }
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			delimiter = RStepDelimiter.KommaParen;
		// A missing optional value leaves predefinedType untouched; a token that TryParse rejects
		// resets it to 0.
		if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string rawStr))
			Enum.TryParse<IfcElectricMotorTypeEnum>(rawStr, out predefinedType);
	}
	public override void TransferData(IfcTransfer ts)
	{
		if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
			return;
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0))
			ts.AddEnum("PredefinedType", Enum.Format(typeof(IfcElectricMotorTypeEnum), value: predefinedType, format: "G"));
		// Attached data and EntityEnd follow only after every inherited attribute and the enum
		// have been added.
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}

/// <summary>
/// Motor type entity; its enum is Required in ReadStep.
/// </summary>
public class IfcElectricMotorType : IfcEnergyConversionDeviceType
{
    private IfcElectricMotorTypeEnum predefinedType;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        // ds.firstAttrib goes by ref, so the base and this class share one first-attribute flag.
        IfcEntity.DebugEnum(Enum.Format(typeof(IfcElectricMotorTypeEnum), value: predefinedType, format: "G"), ref ds.firstAttrib);
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    public override string TypeString() => "IFCELECTRICMOTORTYPE";
	public IfcElectricMotorTypeEnum PredefinedType { get { return predefinedType; } }
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			delimiter = RStepDelimiter.KommaParen;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string rawStr))
			Enum.TryParse<IfcElectricMotorTypeEnum>(rawStr, out predefinedType);
	}
	public override void TransferData(IfcTransfer ts)
	{
		if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
			return;
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0))
			ts.AddEnum("PredefinedType", Enum.Format(typeof(IfcElectricMotorTypeEnum), value: predefinedType, format: "G"));
		// Nested calls return here without closing, leaving that to the class that began the
		// entity.
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
