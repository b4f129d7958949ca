/*
 * Reads and debug-prints a grid axis: an optional tag, a required reference to its curve, and a
 * required boolean. It derives straight from IfcEntity, so ReadStep reads these three values as
 * the start of the record without calling the base. GetAxisCurve resolves the stored curve id
 * through the entity database when asked.
 */
namespace DalneTra.Ifc2x3;

using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Resources;

/*
 ENTITY IfcGridAxis;
  AxisTag : OPTIONAL IfcLabel;
  AxisCurve : IfcCurve;
  SameSense : IfcBoolean;
 END_ENTITY;
*/

public class IfcGridAxis : IfcEntity
{
    // ---------------
    // private members:

    private IfcLabel axisTag;
    private IfcId axisCurve;
    private IfcBoolean sameSense;

    // --------
    // methods:

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        IfcType.DebugType(this.axisTag, ref ds.firstAttrib);
        DebugIfcId(this.axisCurve, ref ds.firstAttrib);
        IfcType.DebugType(this.sameSense, ref ds.firstAttrib);

        if (ds.nesting == 0)
        {
            Console.WriteLine(value: ")");
        }
    }
    public override string TypeString() { return "IFCGRIDAXIS"; }

    // ----------
    // accessors:

    public IfcLabel AxisTag => this.axisTag;
    public IfcId AxisCurve => this.axisCurve;
    /// <summary>
    /// Returns null when no curve id was read or when the referenced entity is not an IfcCurve.
    /// </summary>
    public IfcCurve? GetAxisCurve()
    {
        return this.axisCurve == null ? null
            : this.ifcDB.GetEntity(this.axisCurve.DbId) as IfcCurve;
    }
    public IfcBoolean SameSense => this.sameSense;

    public override void ReadStep(IfcReadStruct rs)
    {
        // final entry of root class;
        // all other entries must have Komma delimiter
        var delimiter = RStepDelimiter.Komma;
        // No base values come before this, so the tag is the record's first value and ends in a
        // comma.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, 
            out var axisTagS))
        {
            this.axisTag = new(axisTagS);
        }
        IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, 
            ref this.axisCurve);
        // SameSense is last, so when nesting is 0 it closes the record.
        if (rs.reader.nesting == 0)
        {
            delimiter = RStepDelimiter.KommaParen;
        }
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, 
            out var sameSenseS))
        {
            // The field is assigned only when the required read returns true.
            this.sameSense = new(sameSenseS);
        }
    }
}
