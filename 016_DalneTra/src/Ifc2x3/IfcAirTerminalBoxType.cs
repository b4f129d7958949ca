/*
 * Adds a required air terminal box predefined-type enum, attribute 9, to the flow controller type
 * it extends. ReadStep, DoDebug and TransferData each delegate to the base first with the nesting
 * counter raised, then handle the enum. Only at nesting 0 does the class close the debug line,
 * pick the KommaParen delimiter, or begin and end the transfer entity.
 */
using System;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3;

//EXPRESS specification:
/*
ENTITY IfcAirTerminalBoxType 
  SUBTYPE OF (IfcFlowControllerType);
  PredefinedType : IfcAirTerminalBoxTypeEnum;
END_ENTITY;
*/
  
public class IfcAirTerminalBoxType : IfcFlowControllerType
{
    private IfcAirTerminalBoxTypeEnum predefinedType; // attribute index[9]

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

    public override string TypeString() { return "IFCAIRTERMINALBOXTYPE"; }

    //--------------------------------------

    // pos 9  attribute  PredefinedType:IfcAirTerminalBoxTypeEnum (ReadOnly) 
    public IfcAirTerminalBoxTypeEnum PredefinedType { get { return predefinedType; } }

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
            // On a parse failure TryParse stores the enum default, 0, which TransferData may then
            // skip.
            Enum.TryParse<IfcAirTerminalBoxTypeEnum>(str, out predefinedType);
        }
    }//end()

    //--------------------------------------

    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0)
        {
            // If EntityBegin refuses the entity, nothing is transferred, including the base
            // attributes and the attached data.
            if (!ts.EntityBegin(TypeString())) return;
        }
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        if (ts.nesting == 0)
        {
            // Attached data goes out once per entity, after all attributes and just before
            // EntityEnd.
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }//end()
}
