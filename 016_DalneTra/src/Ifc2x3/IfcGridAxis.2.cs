/*
 * Describes one grid axis by an optional tag, a required curve reference and a required sense
 * flag, read directly from a STEP record. GetAxisCurve resolves the stored curve id through the
 * entity database on demand.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcGridAxis : IfcEntity
{
    IfcLabel axisTag;
    IfcId axisCurve;
    IfcBoolean sameSense;


    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcType.DebugType(axisTag, ref ds.firstAttrib);
        DebugIfcId(axisCurve, ref ds.firstAttrib);
        IfcType.DebugType(sameSense, ref ds.firstAttrib);
        if(ds.nesting==0)
            Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCGRIDAXIS"; }


     public IfcLabel AxisTag { get { return axisTag; } } // optional
     public IfcId AxisCurve { get { return axisCurve; } }

    /// <summary>
    /// Yields null when the id is absent or when the entity found is not an IfcCurve.
    /// </summary>
    public IfcCurve GetAxisCurve()
    {
        if(axisCurve != null)
            return ifcDB.GetEntity(axisCurve.DbId) as IfcCurve;
        return null;
    }
     public IfcBoolean SameSense { get { return sameSense; } }

    /// <summary>
    /// No base attributes are read here, so the tag is the record's first attribute and nesting is
    /// left unchanged.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
        RStepDelimiter delim = RStepDelimiter.Komma;
        string item;
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item))
            axisTag = new IfcLabel(item);
        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref axisCurve);
        // The sense flag is the last attribute, so at top level it may end at the closing
        // parenthesis.
        if(rs.reader.nesting==0)
        delim = RStepDelimiter.KommaParen;
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out item))
            sameSense = new IfcBoolean(item);
    }
}
}
