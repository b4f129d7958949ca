/*
 * Reads and writes an air-to-air heat recovery type: everything from the energy conversion device
 * type base, then one required predefined-type enum. ReadStep, DoDebug and TransferData wrap the
 * base call in a nesting increment and decrement. This way only the outermost object finishes the
 * record, and the counter is back at its entry value when each method returns.
 */
using System;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3;

//EXPRESS specification:
/*
ENTITY IfcAirToAirHeatRecoveryType 
  SUBTYPE OF (IfcEnergyConversionDeviceType);
  PredefinedType:IfcAirToAirHeatRecoveryTypeEnum;
END_ENTITY;
*/

public class IfcAirToAirHeatRecoveryType : IfcEnergyConversionDeviceType
{
    private IfcAirToAirHeatRecoveryTypeEnum predefinedType; // attribute index[9]

    //--------------------------------------

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        // The base prints its attributes first; the enum is then appended using the same
        // firstAttrib flag the base used.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting == 0) System.Console.WriteLine(")");
    }//end()

    //--------------------------------------

    public override string TypeString() { return "IFCAIRTOAIRHEATRECOVERYTYPE"; }

    //--------------------------------------

    // pos 9  attribute  PredefinedType:IfcAirToAirHeatRecoveryTypeEnum (ReadOnly) 
    public IfcAirToAirHeatRecoveryTypeEnum PredefinedType { get { return predefinedType; } }

    //--------------------------------------

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        // At nesting 0 this is the last attribute of the record, so KommaParen is used; when read
        // under a deeper nesting level the plain comma stays.
        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string str))
        {
            Enum.TryParse<IfcAirToAirHeatRecoveryTypeEnum>(str, out predefinedType);
        }
    }//end()

    //--------------------------------------

    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0)
        {
            if (!ts.EntityBegin(TypeString())) return;
        }
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        if (ts.nesting == 0)
        {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }//end()
}
