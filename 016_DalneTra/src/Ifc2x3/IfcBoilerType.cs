/*
 * Adds a predefined boiler type enum to the attributes of an energy conversion device type.
 * ReadStep parses it last and DoDebug prints it after the base output. TransferData sends it as
 * "PredefinedType" between EntityBegin and EntityEnd when this is the outermost class.
 */
using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3;

[SuppressMessage("Style", "IDE1006", Justification = "Names from Standard")]
[SuppressMessage("Style", "IDE0300", Justification = "need [] here")]

public class IfcBoilerType : IfcEnergyConversionDeviceType
{
    private IfcBoilerTypeEnum predefinedType;

    //
    // Write debug data
    //
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;

        base.DoDebug(ref ds);

        ds.nesting--;

        IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

        if (ds.nesting == 0)
        {
            Console.WriteLine(")");
        }
    }

    public override string TypeString()
    {
        return "IFCBOILERTYPE";
    }

    public IfcBoilerTypeEnum PredefinedType
    {
        get
        {
            return predefinedType;
        }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
        string s;
        rs.reader.nesting++;

        base.ReadStep(rs);

        rs.reader.nesting--;

        RStepDelimiter delim = RStepDelimiter.Komma;
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        // A string that Enum.TryParse cannot match leaves predefinedType at 0, which TransferData
        // then treats as not set.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out s))
            _ = Enum.TryParse(s, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
        // EntityBegin is called only at nesting 0. The base calls made below with nesting raised
        // therefore skip it and add their values to the entity already begun.
        if (ts.nesting == 0)
        if (!ts.EntityBegin(TypeString()))
            return;

        ts.nesting++;

        base.TransferData(ts);

        ts.nesting--;

        // When IgnoreEnumsNotSet returns true, a value of 0 is left out. Otherwise the enum name
        // from ToString("G") is added.
        if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
            ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        if (ts.nesting == 0)
        {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}
