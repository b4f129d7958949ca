/*
 * Holds one door panel's properties as a predefined property set: an optional depth and width
 * ratio, required operation and position enums, and an optional shape-aspect id. ReadStep reads
 * them after the inherited attributes, DoDebug prints them, and TransferData writes them into a
 * property definition when the target accepts one. The nesting counter ensures only the outermost
 * class closes each of these outputs.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
using static DalneTra.Core.IfcType;


namespace DalneTra.Ifc4 {
// ENTITY IfcDoorPanelProperties   SUBTYPE OF (IfcPreDefinedPropertySet);
//   PanelDepth            : OPTIONAL IfcPositiveLengthMeasure;
//   PanelOperation        : IfcDoorPanelOperationEnum;
//   PanelWidth            : OPTIONAL IfcNormalisedRatioMeasure;
//   PanelPosition         : IfcDoorPanelPositionEnum;
//   ShapeAspectStyle      : OPTIONAL IfcShapeAspect;
// END_ENTITY;


public class IfcDoorPanelProperties : IfcPreDefinedPropertySet
{


  // PanelDepth            : OPTIONAL IfcPositiveLengthMeasure;
  public IfcPositiveLengthMeasure PanelDepth => panelDepth;
  private IfcPositiveLengthMeasure panelDepth;

  // PanelOperation        : IfcDoorPanelOperationEnum;
  public IfcDoorPanelOperationEnum PanelOperation => panelOperation;
  /// <summary>
  /// Required in the schema, yet a missing or unrecognised name still leaves it at 0, because
  /// Enum.TryParse stores the default on failure.
  /// </summary>
  private IfcDoorPanelOperationEnum panelOperation;

  // PanelWidth            : OPTIONAL IfcNormalisedRatioMeasure;
  public IfcNormalisedRatioMeasure PanelWidth => panelWidth;
  private IfcNormalisedRatioMeasure panelWidth;

  // PanelPosition         : IfcDoorPanelPositionEnum;
  public IfcDoorPanelPositionEnum PanelPosition => panelPosition;
  private IfcDoorPanelPositionEnum panelPosition;

  // ShapeAspectStyle      : OPTIONAL IfcShapeAspect;
  public IfcId ShapeAspectStyle => shapeAspectStyle;
  private IfcId shapeAspectStyle;

  /// <summary>
  /// Returns null if no id was read, or if the resolved entity is not an IfcShapeAspect.
  /// </summary>
  public IfcShapeAspect GetShapeAspectStyle()
  {
    if( shapeAspectStyle != null)
      return ifcDB.GetEntity( shapeAspectStyle.DbId) as IfcShapeAspect;
    return null;
  }



  public override void DoDebug( ref DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    DebugType( panelDepth, ref ds.firstAttrib);
    DebugEnum( panelOperation.ToString("G"), ref ds.firstAttrib);
    DebugType( panelWidth, ref ds.firstAttrib);
    DebugEnum( panelPosition.ToString("G"), ref ds.firstAttrib);
    DebugIfcId( shapeAspectStyle, ref ds.firstAttrib);

    if( ds.nesting == 0)
      Console.WriteLine( ")");
  }


  public override string TypeString()
  {
    return "IFCDOORPANELPROPERTIES";
  }


  public override void ReadStep( IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var del = RStepDelimiter.Komma;

    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out string val))
      panelDepth = new IfcPositiveLengthMeasure( val);
    // Read as Required, unlike the optional measures around it. The name must match an enum member
    // exactly, because this TryParse overload is case-sensitive.
    if( rs.reader.ReadNextEnum( RStepOccurrence.Required, del, out string enumStr))
      Enum.TryParse<IfcDoorPanelOperationEnum>( enumStr, out panelOperation);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      panelWidth = new IfcNormalisedRatioMeasure( val);
    if( rs.reader.ReadNextEnum( RStepOccurrence.Required, del, out enumStr))
      Enum.TryParse<IfcDoorPanelPositionEnum>( enumStr, out panelPosition);
    // The shape-aspect id is the last attribute, so at the outermost level it is read with
    // KommaParen.
    if( rs.reader.nesting == 0)
      del = RStepDelimiter.KommaParen;
    ReadNextIfcId( rs, RStepOccurrence.Optional, del, ref shapeAspectStyle);
  }


  public override void TransferData( IfcTransfer ts)
  {
    // Nothing is transferred, not even inherited attributes, when the target declines property
    // definitions.
    if( !ts.TransferPropertyDefinition())
      return;
    // Only the outermost call opens the definition, named by the type string and Name.Val; a false
    // return skips the whole set.
    if( ts.nesting == 0 && !ts.PropertyDefinitionBegin( TypeString(), Name.Val))
      return;
    ts.nesting++;
    base.TransferData(ts);
    ts.nesting--;

    TypeTransferData( ts, panelDepth, "PanelDepth");
    // When IgnoreEnumsNotSet is on, an enum equal to 0 is skipped; when it is off, both enums are
    // written whatever their value.
    if( !ts.IgnoreEnumsNotSet() || panelOperation != 0)
      ts.AddEnum( "PanelOperation", panelOperation.ToString("G"));
    TypeTransferData( ts, panelWidth, "PanelWidth");
    if( !ts.IgnoreEnumsNotSet() || panelPosition != 0)
      ts.AddEnum( "PanelPosition", panelPosition.ToString("G"));

    if( ts.nesting == 0)
      ts.PropertyDefinitionEnd();
  }


}
} // Ifc4
