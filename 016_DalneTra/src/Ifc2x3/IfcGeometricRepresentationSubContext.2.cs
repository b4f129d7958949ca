/*
 * Extends the geometric context with a required parent-context reference, an optional target
 * scale, a projection enum and an optional label, read after all of the parent class's attributes.
 * The parent class itself is read with nesting raised, so every inherited attribute, including the
 * inherited true north, keeps the comma. The label read here then closes the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
using Ifc2x3.Enums;


public class IfcGeometricRepresentationSubContext : IfcGeometricRepresentationContext
{
    IfcId parentContext;
    IfcPositiveRatioMeasure targetScale;
    IfcGeometricProjectionEnum targetView;
    IfcLabel userDefinedTargetView;


    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugIfcId(parentContext, ref ds.firstAttrib);
        IfcType.DebugType(targetScale, ref ds.firstAttrib);
        DebugEnum(targetView.ToString(), ref ds.firstAttrib);
        IfcType.DebugType(userDefinedTargetView, ref ds.firstAttrib);
        if(ds.nesting==0)
            Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCGEOMETRICREPRESENTATIONSUBCONTEXT"; }


     public IfcId ParentContext { get { return parentContext; } }

    /// <summary>
    /// Returns null when no id was read or when the referenced entity is not a geometric
    /// representation context.
    /// </summary>
    public IfcGeometricRepresentationContext GetParentContext()
    {
        if(parentContext != null)
            return ifcDB.GetEntity(parentContext.DbId) as IfcGeometricRepresentationContext;
        return null;
    }
     public IfcPositiveRatioMeasure TargetScale { get { return targetScale; } } // optional
     public IfcGeometricProjectionEnum TargetView { get { return targetView; } }
     public IfcLabel UserDefinedTargetView { get { return userDefinedTargetView; } } // optional

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        // Only the id is stored here; GetParentContext resolves it later.
        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref parentContext);
        string item;
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item))
            targetScale = new IfcPositiveRatioMeasure(item);
        // The enum text is parsed by member name. If parsing fails, TryParse leaves targetView at
        // the enum's default value.
        if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out item))
            Enum.TryParse(item, out targetView);
        // The label is the last attribute, so only a top-level read lets it end at the closing
        // parenthesis.
        if(rs.reader.nesting==0)
        delim = RStepDelimiter.KommaParen;
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item))
            userDefinedTargetView = new IfcLabel(item);
    }
}
}
