/*
 * Adds one predefined-type enum to its device-type base. The enum is read as the record's last
 * attribute, printed by name, and passed to the transfer target under the name PredefinedType.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
using Ifc2x3.Enums;


public class IfcHeatExchangerType : IfcEnergyConversionDeviceType
{
    IfcHeatExchangerTypeEnum predefinedType;


    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);
        if(ds.nesting==0)
            Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCHEATEXCHANGERTYPE"; }


     public IfcHeatExchangerTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        // The enum is the only attribute of its own, so the delimiter is settled before it is
        // read.
        if(rs.reader.nesting==0)
        delim = RStepDelimiter.KommaParen;
        string item;
        // A name that fails to parse leaves predefinedType at the enum's default value.
        if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out item))
            Enum.TryParse(item, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
        if(ts.nesting==0 && !ts.EntityBegin(TypeString()))
            return;
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        // The enum is added unless the target ignores unset enums and the value is NOTDEFINED. For
        // example, NOTDEFINED with IgnoreEnumsNotSet true is skipped, while any other value is
        // always added.
        if(!ts.IgnoreEnumsNotSet() || predefinedType != IfcHeatExchangerTypeEnum.NOTDEFINED)
            ts.AddEnum("PredefinedType", predefinedType.ToString());
        if(ts.nesting==0)
        {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}
}
