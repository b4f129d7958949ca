using System;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3;

//EXPRESS specification:
/*
ENTITY IfcAddress 
  Purpose : OPTIONAL IfcAddressTypeEnum;
  Description : OPTIONAL IfcText;
  UserDefinedPurpose : OPTIONAL IfcLabel;
WHERE
  WR11 : EXISTS(Purpose) OR EXISTS (UserDefinedPurpose);
  WR12 : (Purpose = IfcAddressTypeEnum.USERDEFINED) OR (NOT (EXISTS (UserDefinedPurpose)));
END_ENTITY;
*/

public class IfcAddress : IfcEntity
{
    /// <summary>
    /// All three attributes are optional. A missing Purpose leaves the enum at zero, so zero cannot
    /// be told apart from an explicit zero-valued member.
    /// </summary>
    private IfcAddressTypeEnum purpose;// attribute index[0] : optional
    private IfcText description;// attribute index[1] : optional
    private IfcLabel userDefinedPurpose;// attribute index[2] : optional

    //--------------------------------------

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        // Subtypes print after this, so the record is left open here.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugEnum(purpose.ToString("G"), ref ds.firstAttrib);
        IfcType.DebugType(description, ref ds.firstAttrib);
        IfcType.DebugType(userDefinedPurpose, ref ds.firstAttrib);
        // This prints an ellipsis rather than a closing parenthesis. Records read as this type
        // alone are not closed in the debug output.
        if (ds.nesting == 0) System.Console.WriteLine(" ... ");
    }//end()

    //--------------------------------------

    public override string TypeString() { return "IFCADDRESS"; }

    //--------------------------------------

    public IfcAddressTypeEnum Purpose // optional
    {
        get { return purpose; }
    }

    // pos 1  attribute  description:IfcText (ReadOnly) 

    public IfcText Description  // optional
    {
        get { return description; }
    }

    // pos 2  attribute  userDefinedPurpose:IfcLabel (ReadOnly) 

    public IfcLabel UserDefinedPurpose  // optional
    {
        get { return userDefinedPurpose; }
    }

    //--------------------------------------

    public override void ReadStep(IfcReadStruct rs)
    {
        RStepDelimiter delim = RStepDelimiter.Komma;
        // Purpose is optional, so an unset value leaves the field at its default zero.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string str))
        {
            Enum.TryParse<IfcAddressTypeEnum>(str, out purpose);
        }
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str)) description = new IfcText(str);
        // The closing parenthesis is expected only when no subtype reads further attributes.
        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
        // WR11 and WR12 from the specification are not checked while reading.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str)) userDefinedPurpose = new IfcLabel(str);
    }//end()
}
