/*
 * Adds a predefined-type enum to its device-type base. ReadStep reads it last, DoDebug prints it
 * by name, and TransferData sends it under the name PredefinedType.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
using Ifc2x3.Enums;


public class IfcHumidifierType : IfcEnergyConversionDeviceType
{
    IfcHumidifierTypeEnum predefinedType;


    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);
        if(ds.nesting==0)
            Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCHUMIDIFIERTYPE"; }


     public IfcHumidifierTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        // As the sole attribute of its own, the enum is the one that may close the record at top
        // level.
        if(rs.reader.nesting==0)
        delim = RStepDelimiter.KommaParen;
        string item;
        // On a failed parse, TryParse writes the enum's default value.
        if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out item))
            Enum.TryParse(item, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
        if(ts.nesting==0 && !ts.EntityBegin(TypeString()))
            return;
        // Nesting is raised so that the base writes its attributes but leaves the attached data
        // and EntityEnd to this level.
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        // The enum is skipped only when IgnoreEnumsNotSet returns true and the value is
        // NOTDEFINED; if that flag is false, even NOTDEFINED is written.
        if(!ts.IgnoreEnumsNotSet() || predefinedType != IfcHumidifierTypeEnum.NOTDEFINED)
            ts.AddEnum("PredefinedType", predefinedType.ToString());
        if(ts.nesting==0)
        {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}
}
