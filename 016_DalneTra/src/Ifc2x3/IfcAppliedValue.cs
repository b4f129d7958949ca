using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3;

//EXPRESS specification:
/*
ENTITY IfcAppliedValue;
  Name : OPTIONAL IfcLabel;
  Description : OPTIONAL IfcText;
  AppliedValue : OPTIONAL IfcAppliedValueSelect;
  UnitBasis : OPTIONAL IfcMeasureWithUnit;
  ApplicableDate : OPTIONAL IfcDateTimeSelect;
  FixedUntilDate : OPTIONAL IfcDateTimeSelect;
END_ENTITY;
*/

public class IfcAppliedValue : IfcEntity
{
    /// <summary>
    /// Every attribute is optional, so each field may stay null after reading.
    /// </summary>
    private IfcLabel name;// attribute index[0] : optional
    private IfcText description;// attribute index[1] : optional
    /// <summary>
    /// A select may hold either an entity reference or a named typed value, so it is wrapped after
    /// reading.
    /// </summary>
    private IfcAppliedValueSelect appliedValue;// attribute index[2] : optional
    private IfcId unitBasis;// attribute index[3] : optional
    /// <summary>
    /// Both dates use the same select and the same reading path.
    /// </summary>
    private IfcDateTimeSelect applicableDate;// attribute index[4] : optional
    private IfcDateTimeSelect fixedUntilDate;// attribute index[5] : optional

    //--------------------------------------

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        // Base output is left open for the six attributes printed below.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcType.DebugType(name, ref ds.firstAttrib);
        IfcType.DebugType(description, ref ds.firstAttrib);
        DebugSelect(appliedValue, ref ds.firstAttrib);
        DebugIfcId(unitBasis, ref ds.firstAttrib);
        DebugSelect(applicableDate, ref ds.firstAttrib);
        DebugSelect(fixedUntilDate, ref ds.firstAttrib);
        // This prints an ellipsis, not a closing parenthesis. Records of this type alone are left
        // unclosed in debug output.
        if (ds.nesting == 0) System.Console.WriteLine(" ... ");
    }//end()

    //--------------------------------------

    public override string TypeString() { return "IFCAPPLIEDVALUE"; }

    //--------------------------------------

    // pos 0  attribute  name:IfcLabel (ReadOnly) 

    public IfcLabel Name  // optional
    {
        get { return name; }
    }

    // pos 1  attribute  description:IfcText (ReadOnly) 

    public IfcText Description  // optional
    {
        get { return description; }
    }

    // pos 2  attribute  appliedValue:IfcAppliedValueSelect (ReadOnly) 

    public IfcAppliedValueSelect AppliedValue  // optional
    {
        get { return appliedValue; }
    }

    // pos 3  attribute  unitBasis:IfcMeasureWithUnit (ReadOnly) 

    public IfcId UnitBasis // optional
    {
        get { return unitBasis; }
    }

    /// <summary>
    /// The result is null when the id is unset or the target is not an IfcMeasureWithUnit.
    /// </summary>
    public IfcMeasureWithUnit? GetUnitBasis() { return unitBasis != null ? ifcDB.GetEntity(unitBasis.DbId) as IfcMeasureWithUnit : null; }

    // pos 4  attribute  applicableDate:IfcDateTimeSelect (ReadOnly) 

    public IfcDateTimeSelect ApplicableDate  // optional
    {
        get { return applicableDate; }
    }

    // pos 5  attribute  fixedUntilDate:IfcDateTimeSelect (ReadOnly) 

    public IfcDateTimeSelect FixedUntilDate  // optional
    {
        get { return fixedUntilDate; }
    }

    //--------------------------------------

    public override void ReadStep(IfcReadStruct rs)
    {
        RStepDelimiter delim = RStepDelimiter.Komma;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string str))
            name = new IfcLabel(str);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str))
            description = new IfcText(str);
        // The select is built only when a value was read, so an absent value leaves appliedValue
        // null.
        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out IfcBase out_type))
            appliedValue = new IfcAppliedValueSelect(out_type!);
        // The reference stays null if the attribute is absent.
        IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref unitBasis);
        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out out_type))
            applicableDate = new IfcDateTimeSelect(out_type!);
        // fixedUntilDate is the last attribute, so the closing parenthesis is expected only at the
        // outermost level.
        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
        // The same select reader serves both date attributes. Each wraps the value only when one
        // was present.
        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out out_type))
            fixedUntilDate = new IfcDateTimeSelect(out_type!);
    }//end()
}
