/*
 * Handles an alarm type: a distribution control element type extended by a required
 * predefined-type enum at attribute position 9. Reading, debugging and transfer run through the
 * base class first with the nesting counter raised. This class then adds the enum and, when it is
 * the outermost level, closes the record.
 */
using System;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3;

//EXPRESS specification:
/*
ENTITY IfcAlarmType 
  SUBTYPE OF (IfcDistributionControlElementType);
  PredefinedType:IfcAlarmTypeEnum;
END_ENTITY;
*/ 

public class IfcAlarmType : IfcDistributionControlElementType
{
    private IfcAlarmTypeEnum predefinedType; // attribute index[9]

    //--------------------------------------

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting == 0) System.Console.WriteLine(")");
    }//end()

    //--------------------------------------

    public override string TypeString() { return "IFCALARMTYPE"; }

    //--------------------------------------

    // pos 9  attribute  PredefinedType:IfcAlarmTypeEnum (ReadOnly) 
    public IfcAlarmTypeEnum PredefinedType { get { return predefinedType; } }

    //--------------------------------------
    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string str))
        {
            // An unknown enum name leaves predefinedType at 0 without any error, since the
            // TryParse result is discarded.
            Enum.TryParse<IfcAlarmTypeEnum>(str, out predefinedType);
        }
    }//end()

    //--------------------------------------

    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0)
        {
            // Only the outermost call opens the entity; nested base calls see nesting above 0 and
            // skip EntityBegin and EntityEnd.
            if (!ts.EntityBegin(TypeString())) return;
        }
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        // Nonzero values are always sent; 0 is sent only when IgnoreEnumsNotSet returns false.
        if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        if (ts.nesting == 0)
        {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }//end()
}
