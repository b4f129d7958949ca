/*
 * Holds an actor role read from a STEP record: a required role enum, an optional user-defined
 * label and an optional description. ReadStep fills the three private fields in attribute order,
 * and the read-only properties return them as stored. DoDebug prints them to the console after the
 * base entity's output.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3;

//EXPRESS specification:
/*
ENTITY IfcActorRole 
  Role : IfcRoleEnum;
  UserDefinedRole : OPTIONAL IfcLabel;
  Description : OPTIONAL IfcText;
END_ENTITY; 
*/

public class IfcActorRole : IfcEntity
{
    private IfcRoleEnum role;// attribute index[0]
    private IfcLabel userDefinedRole;// attribute index[1] : optional
    private IfcText description;// attribute index[2] : optional

    //--------------------------------------

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        // Raising nesting while the base prints keeps the base from writing the closing
        // parenthesis; only the outermost call, back at zero, closes the line.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugEnum(role.ToString("G"), ref ds.firstAttrib);
        IfcType.DebugType(userDefinedRole, ref ds.firstAttrib);
        IfcType.DebugType(description, ref ds.firstAttrib);
        if (ds.nesting == 0) System.Console.WriteLine(")");
    }//end()

    //--------------------------------------

    public override string TypeString() { return "IFCACTORROLE"; }

    //--------------------------------------

    public IfcRoleEnum Role  // pos 0
    {
        get { return role; }
    }

    // pos 1  attribute  userDefinedRole:IfcLabel (ReadOnly) 

    public IfcLabel UserDefinedRole  // optional
    {
        get { return userDefinedRole; }
    }

    // pos 2  attribute  description:IfcText (ReadOnly) 

    public IfcText Description  // optional
    {
        get { return description; }
    }

    //--------------------------------------

    public override void ReadStep(IfcReadStruct rs)
    {
        RStepDelimiter delim = RStepDelimiter.Komma;
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string str))
        {
            // The TryParse result is ignored, so an unrecognised name leaves role at the enum
            // default of 0.
            Enum.TryParse<IfcRoleEnum>(str, out role);
        }
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str)) userDefinedRole = new IfcLabel(str);
        // Only at top level does the last attribute switch to KommaParen; when reader nesting is
        // above 0 all three attributes are read with a plain comma.
        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str)) description = new IfcText(str);
    }//end()
}
