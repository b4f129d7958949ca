/*
 * Reads, prints and transfers an actuator type, adding one required predefined-type enum after the
 * attributes of its distribution control element type base. ReadStep, DoDebug and TransferData
 * each run the base version first with the shared nesting counter raised, so only the outermost
 * class ends the record. The enum then follows at attribute position 9.
 */
using System;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3;

//EXPRESS specification:
/*
ENTITY IfcActuatorType 
  SUBTYPE OF (IfcDistributionControlElementType);
  PredefinedType:IfcActuatorTypeEnum;
END_ENTITY;
*/

public class IfcActuatorType : IfcDistributionControlElementType
{
    private IfcActuatorTypeEnum predefinedType; // attribute index[9]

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

    public override string TypeString() { return "IFCACTUATORTYPE"; }

    //--------------------------------------

    // pos 9  attribute  PredefinedType:IfcActuatorTypeEnum (ReadOnly) 
    public IfcActuatorTypeEnum PredefinedType { get { return predefinedType; } }

    //--------------------------------------

    public override void ReadStep(IfcReadStruct rs)
    {
        // Raising nesting makes the base read its last attribute with a plain comma, which leaves
        // KommaParen for the enum read below.
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string str))
        {
            Enum.TryParse<IfcActuatorTypeEnum>(str, out predefinedType);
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
        // With IgnoreEnumsNotSet on, a value of 0 is not sent; 0 is the default left by a missing
        // or unparsed name.
        if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        if (ts.nesting == 0)
        {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }//end()
}
