/*
 * Describes one window panel as a predefined property set: required operation and position enums,
 * optional frame depth and thickness, and an optional shape aspect reference. Each method handles
 * the base part first with nesting raised, and only the top-level call closes the record, the
 * debug line or the property definition.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;


namespace DalneTra.Ifc4
{
  public class IfcWindowPanelProperties : IfcPreDefinedPropertySet  // 8.3.24. IfcPropertyDefinition.
  {
    IfcWindowPanelOperationEnum    operationType;     //  : IfcWindowPanelOperationEnum;
    IfcWindowPanelPositionEnum     panelPosition;     //  : IfcWindowPanelPositionEnum;
    IfcPositiveLengthMeasure       frameDepth;     //  : OPTIONAL IfcPositiveLengthMeasure;
    IfcPositiveLengthMeasure       frameThickness;     //  : OPTIONAL IfcPositiveLengthMeasure;
    IfcId                          shapeAspectStyle;     //  : OPTIONAL IfcShapeAspect;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcEntity.DebugEnum((operationType   ).ToString("G"), ref ds.firstAttrib);
      IfcEntity.DebugEnum((panelPosition   ).ToString("G"), ref ds.firstAttrib);
      IfcType.DebugType(frameDepth, ref ds.firstAttrib);
      IfcType.DebugType(frameThickness, ref ds.firstAttrib);
      DebugIfcId(shapeAspectStyle, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()  {    return   "IFCWINDOWPANELPROPERTIES";   }

    public IfcWindowPanelOperationEnum OperationType { get { return operationType; } }
    public IfcWindowPanelPositionEnum PanelPosition { get { return panelPosition; } }
    public IfcPositiveLengthMeasure FrameDepth { get { return frameDepth; } }
    public IfcPositiveLengthMeasure FrameThickness { get { return frameThickness; } }
    public IfcId ShapeAspectStyle { get { return shapeAspectStyle; } }
      /// <summary>
      /// Resolves the stored id through the entity database, and returns null if no id was read or
      /// the entity is not an IfcShapeAspect.
      /// </summary>
      public IfcShapeAspect GetShapeAspectStyle()
  {
    if (shapeAspectStyle != null)
      return ifcDB.GetEntity(shapeAspectStyle.DbId) as IfcShapeAspect;
    return null;
  }


    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      // Both enums below are required. A token that TryParse cannot match exactly to a member name
      // sets the field to the enum's default.
      RStepDelimiter   notLast = RStepDelimiter.Komma;

      // IfcWindowPanelOperationEnum       
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, notLast, out string sbuf))
        System.Enum.TryParse(sbuf, out operationType);

      // IfcWindowPanelPositionEnum    
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, notLast, out    sbuf))
        System.Enum.TryParse(sbuf, out panelPosition);
      // Frame sizes are optional; a read that returns nothing leaves the field null.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out    sbuf))
        frameDepth                 = new    IfcPositiveLengthMeasure  (sbuf);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out    sbuf))
        frameThickness             = new    IfcPositiveLengthMeasure  (sbuf);
      // The shape aspect is the last attribute, so at top level its reference read expects the
      // closing parenthesis.
      if (rs.reader.nesting == 0) notLast = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Optional, notLast, ref shapeAspectStyle);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // Skipped entirely, base included, when the transfer is not taking property definitions.
      if (!ts.TransferPropertyDefinition()) return;
      if (ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), Name.Val)) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // A not_set enum is omitted only when unset enums are ignored; with that switch off, both
      // are added by name even when unset.
      if (!ts.IgnoreEnumsNotSet() || operationType != IfcWindowPanelOperationEnum.not_set) ts.AddEnum("OperationType", (operationType).ToString("G"));
      if (!ts.IgnoreEnumsNotSet() || panelPosition != IfcWindowPanelPositionEnum.not_set) ts.AddEnum("PanelPosition", (panelPosition).ToString("G"));
      IfcBase.TypeTransferData(ts, frameDepth, "FrameDepth");
      IfcBase.TypeTransferData(ts, frameThickness, "FrameThickness");
      // Closes the definition opened by PropertyDefinitionBegin, only at the outermost level.
      if (ts.nesting == 0) ts.PropertyDefinitionEnd();
    }
  }
}
