/*
 * Extends the geometric representation context with a parent context reference, an optional target
 * scale, a projection enum and an optional label. ReadStep first runs the context reader at
 * nesting 1, so all four inherited context values end in commas. It then reads these four values,
 * and only the final label may close the record. The parent context is kept as an id and resolved
 * through the entity database by GetParentContext.
 */
namespace DalneTra.Ifc2x3;

using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Resources;

/*
 ENTITY IfcGeometricRepresentationSubContext
  SUBTYPE OF (IfcGeometricRepresentationContext);
  ParentContext : IfcGeometricRepresentationContext;
  TargetScale : OPTIONAL IfcPositiveRatioMeasure;
  TargetView : IfcGeometricProjectionEnum;
  UserDefinedTargetView : OPTIONAL IfcLabel;
 END_ENTITY;
*/

public class IfcGeometricRepresentationSubContext : IfcGeometricRepresentationContext
{
    // ---------------
    // private members:

    private IfcId parentContext;
    /// <summary>
    /// This field keeps its default unless a value is read.
    /// </summary>
    private IfcPositiveRatioMeasure targetScale;
    private Enums.IfcGeometricProjectionEnum targetView;
    private IfcLabel userDefinedTargetView;

    // --------
    // methods:

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        // Printed after the inherited context values, in the same order ReadStep reads them.
        DebugIfcId(this.parentContext, ref ds.firstAttrib);
        IfcType.DebugType(this.targetScale, ref ds.firstAttrib);
        IfcEntity.DebugEnum(this.targetView.ToString("G"), ref ds.firstAttrib);
        IfcType.DebugType(this.userDefinedTargetView, ref ds.firstAttrib);

        if (ds.nesting == 0)
        {
            Console.WriteLine(value: ")");
        }
    }
    public override string TypeString() { return "IFCGEOMETRICREPRESENTATIONSUBCONTEXT"; }
    // ----------
    // accessors:

    public IfcId ParentContext { get => this.parentContext; }
    /// <summary>
    /// Returns null if no parent id was read or if the referenced entity is not a geometric
    /// representation context.
    /// </summary>
    public IfcGeometricRepresentationContext? GetParentContext()
    {
        return this.parentContext == null ? null
            : this.ifcDB.GetEntity(this.parentContext.DbId) as IfcGeometricRepresentationContext;
    }
    public IfcPositiveRatioMeasure TargetScale { get => this.targetScale; }
    public Enums.IfcGeometricProjectionEnum TargetView { get => this.targetView; }
    public IfcLabel UserDefinedTargetView { get => this.userDefinedTargetView; }

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        // final entry of root class;
        // all other entries must have Komma delimiter
        var delimiter
            = RStepDelimiter.Komma;
        // The parent context is a required reference read as an id; it is not resolved while
        // reading.
        IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter,
            ref this.parentContext);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,
            out var targetScaleS))
        {
            this.targetScale = new(targetScaleS);
        }
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter,
            out var targetViewS))
        {
            // A projection name that is not an enum member leaves targetView at 0.
            Enum.TryParse(targetViewS, out this.targetView);
        }
        // For example, read directly at nesting 0, UserDefinedTargetView uses the
        // comma-or-parenthesis ending. The inherited TrueNorth, read at nesting 1, used a plain
        // comma.
        if (rs.reader.nesting == 0)
        {
            delimiter = RStepDelimiter.KommaParen;
        }
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,
            out var userDefinedTargetViewS))
        {
            this.userDefinedTargetView = new(userDefinedTargetViewS);
        }
    }
}
