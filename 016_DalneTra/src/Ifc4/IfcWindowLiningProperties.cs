/*
 * Carries optional window lining measurements as a predefined property set: lining depth and
 * thicknesses, four normalised ratio offsets, a shape aspect reference and three length offsets.
 * ReadStep consumes the inherited attributes first and then these twelve in field order, each one
 * optional, so a missing value leaves its field null. TransferData emits the set as a named
 * property definition rather than as an entity, gated by the transfer's property-definition
 * switch.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
  public class IfcWindowLiningProperties : IfcPreDefinedPropertySet  // 8.3.24. IfcPropertyDefinition.
  {
    IfcPositiveLengthMeasure      liningDepth;     //  : OPTIONAL IfcPositiveLengthMeasure;
    IfcNonNegativeLengthMeasure   liningThickness;     //  : OPTIONAL IfcNonNegativeLengthMeasure;
    IfcNonNegativeLengthMeasure   transomThickness;     //  : OPTIONAL IfcNonNegativeLengthMeasure;
    IfcNonNegativeLengthMeasure   mullionThickness;     //  : OPTIONAL IfcNonNegativeLengthMeasure;
    IfcNormalisedRatioMeasure     firstTransomOffset;     //  : OPTIONAL IfcNormalisedRatioMeasure;
    IfcNormalisedRatioMeasure     secondTransomOffset;     //  : OPTIONAL IfcNormalisedRatioMeasure;
    IfcNormalisedRatioMeasure     firstMullionOffset;     //  : OPTIONAL IfcNormalisedRatioMeasure;
    IfcNormalisedRatioMeasure     secondMullionOffset;     //  : OPTIONAL IfcNormalisedRatioMeasure;
    /// <summary>
    /// Stored as an id, not as the entity; GetShapeAspectStyle resolves it on demand.
    /// </summary>
    IfcId                         shapeAspectStyle;     //  : OPTIONAL IfcShapeAspect;
    /// <summary>
    /// These three are plain IfcLengthMeasure, unlike the depth and thickness fields, so they are
    /// not restricted to positive or non-negative measure types.
    /// </summary>
    IfcLengthMeasure              liningOffset;     //  : OPTIONAL IfcLengthMeasure;
    IfcLengthMeasure              liningToPanelOffsetX;     //  : OPTIONAL IfcLengthMeasure;
    IfcLengthMeasure              liningToPanelOffsetY;     //  : OPTIONAL IfcLengthMeasure;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // Base attributes print first under raised nesting, so only this outermost call writes the
      // closing parenthesis, after the twelfth attribute.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(liningDepth, ref ds.firstAttrib);
      IfcType.DebugType(liningThickness, ref ds.firstAttrib);
      IfcType.DebugType(transomThickness, ref ds.firstAttrib);
      IfcType.DebugType(mullionThickness, ref ds.firstAttrib);
      IfcType.DebugType(firstTransomOffset, ref ds.firstAttrib);
      IfcType.DebugType(secondTransomOffset, ref ds.firstAttrib);
      IfcType.DebugType(firstMullionOffset, ref ds.firstAttrib);
      IfcType.DebugType(secondMullionOffset, ref ds.firstAttrib);
      DebugIfcId(shapeAspectStyle, ref ds.firstAttrib);
      IfcType.DebugType(liningOffset, ref ds.firstAttrib);
      IfcType.DebugType(liningToPanelOffsetX, ref ds.firstAttrib);
      IfcType.DebugType(liningToPanelOffsetY, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()  {    return   "IFCWINDOWLININGPROPERTIES";   }

    public IfcPositiveLengthMeasure LiningDepth { get { return liningDepth; } }
    public IfcNonNegativeLengthMeasure LiningThickness { get { return liningThickness; } }
    public IfcNonNegativeLengthMeasure TransomThickness { get { return transomThickness; } }
    public IfcNonNegativeLengthMeasure MullionThickness { get { return mullionThickness; } }
    public IfcNormalisedRatioMeasure FirstTransomOffset { get { return firstTransomOffset; } }
    public IfcNormalisedRatioMeasure SecondTransomOffset { get { return secondTransomOffset; } }
    public IfcNormalisedRatioMeasure FirstMullionOffset { get { return firstMullionOffset; } }
    public IfcNormalisedRatioMeasure SecondMullionOffset { get { return secondMullionOffset; } }
    public IfcId ShapeAspectStyle { get { return shapeAspectStyle; } }
      public IfcShapeAspect GetShapeAspectStyle()
  {
    // Returns null when no style was read, or when the database entity for that id is not an
    // IfcShapeAspect.
    if (shapeAspectStyle != null)
      return ifcDB.GetEntity(shapeAspectStyle.DbId) as IfcShapeAspect;
    return null;
  }
    public IfcLengthMeasure LiningOffset { get { return liningOffset; } }
    public IfcLengthMeasure LiningToPanelOffsetX { get { return liningToPanelOffsetX; } }
    public IfcLengthMeasure LiningToPanelOffsetY { get { return liningToPanelOffsetY; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      // The nesting bump makes the base set's last attribute end with a comma, since twelve more
      // attributes follow.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter   notLast = RStepDelimiter.Komma;
      // Each read that returns nothing leaves its field null; a measure object is created only
      // from a returned string.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out string sbuf))
        liningDepth                = new    IfcPositiveLengthMeasure  (sbuf);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out    sbuf))
        liningThickness            = new    IfcNonNegativeLengthMeasure  (sbuf);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out    sbuf))
        transomThickness           = new    IfcNonNegativeLengthMeasure  (sbuf);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out    sbuf))
        mullionThickness           = new    IfcNonNegativeLengthMeasure  (sbuf);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out    sbuf))
        firstTransomOffset         = new    IfcNormalisedRatioMeasure  (sbuf);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out    sbuf))
        secondTransomOffset        = new    IfcNormalisedRatioMeasure  (sbuf);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out    sbuf))
        firstMullionOffset         = new    IfcNormalisedRatioMeasure  (sbuf);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out    sbuf))
        secondMullionOffset        = new    IfcNormalisedRatioMeasure  (sbuf);
      // The shape aspect is read as an entity reference between the ratio offsets and the length
      // offsets, which matches its position in the field list.
      ReadNextIfcId(rs, RStepOccurrence.Optional, notLast, ref shapeAspectStyle);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out    sbuf))
        liningOffset               = new    IfcLengthMeasure  (sbuf);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out    sbuf))
        liningToPanelOffsetX       = new    IfcLengthMeasure  (sbuf);
      // The switch comes before the twelfth read, so at top level liningToPanelOffsetY is the
      // attribute expected to close the record.
      if (rs.reader.nesting == 0) notLast = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out    sbuf))
        liningToPanelOffsetY       = new    IfcLengthMeasure  (sbuf);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // When property definitions are not being transferred, this returns before doing anything,
      // at every nesting level.
      if (!ts.TransferPropertyDefinition()) return;
      // At top level a property definition is opened with the type string and the name's value; if
      // that is refused, nothing is written.
      if (ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), Name.Val)) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // Measures are passed in field order, each one with its attribute name, whether it is null
      // or set.
      IfcBase.TypeTransferData(ts, liningDepth, "LiningDepth");
      IfcBase.TypeTransferData(ts, liningThickness, "LiningThickness");
      IfcBase.TypeTransferData(ts, transomThickness, "TransomThickness");
      IfcBase.TypeTransferData(ts, mullionThickness, "MullionThickness");
      IfcBase.TypeTransferData(ts, firstTransomOffset, "FirstTransomOffset");
      IfcBase.TypeTransferData(ts, secondTransomOffset, "SecondTransomOffset");
      IfcBase.TypeTransferData(ts, firstMullionOffset, "FirstMullionOffset");
      IfcBase.TypeTransferData(ts, secondMullionOffset, "SecondMullionOffset");
      IfcBase.TypeTransferData(ts, liningOffset, "LiningOffset");
      IfcBase.TypeTransferData(ts, liningToPanelOffsetX, "LiningToPanelOffsetX");
      IfcBase.TypeTransferData(ts, liningToPanelOffsetY, "LiningToPanelOffsetY");
      // Only the outermost call closes the property definition, after the inherited and own values
      // are written.
      if (ts.nesting == 0) ts.PropertyDefinitionEnd();
    }
  }
}
