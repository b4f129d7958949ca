/*
 * Holds the lining dimensions of a door as a predefined property set. The code reads them from
 * STEP after the inherited property-set attributes, prints them for debugging, and passes them to
 * an IfcTransfer target. Each measure is wrapped in its own value type, while ShapeAspectStyle is
 * kept as an entity id and resolved on demand. TransferData writes a property definition instead
 * of an entity, and only when the target accepts property definitions. A nesting counter makes
 * sure only the outermost class closes the STEP instance, the debug output and the property
 * definition.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
using static DalneTra.Core.IfcType;


namespace DalneTra.Ifc4 {
// ENTITY IfcDoorLiningProperties   SUBTYPE OF (IfcPreDefinedPropertySet);
//   LiningDepth           : OPTIONAL IfcPositiveLengthMeasure;
//   LiningThickness       : OPTIONAL IfcNonNegativeLengthMeasure;
//   ThresholdDepth        : OPTIONAL IfcPositiveLengthMeasure;
//   ThresholdThickness    : OPTIONAL IfcNonNegativeLengthMeasure;
//   TransomThickness      : OPTIONAL IfcNonNegativeLengthMeasure;
//   TransomOffset         : OPTIONAL IfcLengthMeasure;
//   LiningOffset          : OPTIONAL IfcLengthMeasure;
//   ThresholdOffset       : OPTIONAL IfcLengthMeasure;
//   CasingThickness       : OPTIONAL IfcPositiveLengthMeasure;
//   CasingDepth           : OPTIONAL IfcPositiveLengthMeasure;
//   ShapeAspectStyle      : OPTIONAL IfcShapeAspect;
//   LiningToPanelOffsetX  : OPTIONAL IfcLengthMeasure;
//   LiningToPanelOffsetY  : OPTIONAL IfcLengthMeasure;
// END_ENTITY;


public class IfcDoorLiningProperties : IfcPreDefinedPropertySet
{


  // LiningDepth           : OPTIONAL IfcPositiveLengthMeasure;
  public IfcPositiveLengthMeasure LiningDepth => liningDepth;
  private IfcPositiveLengthMeasure liningDepth;

  // LiningThickness       : OPTIONAL IfcNonNegativeLengthMeasure;
  public IfcNonNegativeLengthMeasure LiningThickness => liningThickness;
  private IfcNonNegativeLengthMeasure liningThickness;

  // ThresholdDepth        : OPTIONAL IfcPositiveLengthMeasure;
  public IfcPositiveLengthMeasure ThresholdDepth => thresholdDepth;
  private IfcPositiveLengthMeasure thresholdDepth;

  // ThresholdThickness    : OPTIONAL IfcNonNegativeLengthMeasure;
  public IfcNonNegativeLengthMeasure ThresholdThickness => thresholdThickness;
  private IfcNonNegativeLengthMeasure thresholdThickness;

  // TransomThickness      : OPTIONAL IfcNonNegativeLengthMeasure;
  public IfcNonNegativeLengthMeasure TransomThickness => transomThickness;
  private IfcNonNegativeLengthMeasure transomThickness;

  // TransomOffset         : OPTIONAL IfcLengthMeasure;
  public IfcLengthMeasure TransomOffset => transomOffset;
  private IfcLengthMeasure transomOffset;

  // LiningOffset          : OPTIONAL IfcLengthMeasure;
  public IfcLengthMeasure LiningOffset => liningOffset;
  private IfcLengthMeasure liningOffset;

  // ThresholdOffset       : OPTIONAL IfcLengthMeasure;
  public IfcLengthMeasure ThresholdOffset => thresholdOffset;
  private IfcLengthMeasure thresholdOffset;

  // CasingThickness       : OPTIONAL IfcPositiveLengthMeasure;
  public IfcPositiveLengthMeasure CasingThickness => casingThickness;
  private IfcPositiveLengthMeasure casingThickness;

  // CasingDepth           : OPTIONAL IfcPositiveLengthMeasure;
  public IfcPositiveLengthMeasure CasingDepth => casingDepth;
  private IfcPositiveLengthMeasure casingDepth;

  // ShapeAspectStyle      : OPTIONAL IfcShapeAspect;
  public IfcId ShapeAspectStyle => shapeAspectStyle;
  /// <summary>
  /// Holds an entity id, null when the attribute is omitted; GetShapeAspectStyle resolves it.
  /// </summary>
  private IfcId shapeAspectStyle;

  /// <summary>
  /// Returns null when no id was read, or when the entity found is not an IfcShapeAspect.
  /// </summary>
  public IfcShapeAspect GetShapeAspectStyle()
  {
    if( shapeAspectStyle != null)
      return ifcDB.GetEntity( shapeAspectStyle.DbId) as IfcShapeAspect;
    return null;
  }

  // LiningToPanelOffsetX  : OPTIONAL IfcLengthMeasure;
  public IfcLengthMeasure LiningToPanelOffsetX => liningToPanelOffsetX;
  private IfcLengthMeasure liningToPanelOffsetX;

  // LiningToPanelOffsetY  : OPTIONAL IfcLengthMeasure;
  public IfcLengthMeasure LiningToPanelOffsetY => liningToPanelOffsetY;
  private IfcLengthMeasure liningToPanelOffsetY;



  /// <summary>
  /// Prints the inherited attributes first, then this type's thirteen attributes in schema order,
  /// with ds.firstAttrib governing separators across the whole sequence.
  /// </summary>
  public override void DoDebug( ref DebugStruct ds)
  {
    // Nesting is raised so that the base leaves the closing parenthesis to the outermost call.
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    DebugType( liningDepth, ref ds.firstAttrib);
    DebugType( liningThickness, ref ds.firstAttrib);
    DebugType( thresholdDepth, ref ds.firstAttrib);
    DebugType( thresholdThickness, ref ds.firstAttrib);
    DebugType( transomThickness, ref ds.firstAttrib);
    DebugType( transomOffset, ref ds.firstAttrib);
    DebugType( liningOffset, ref ds.firstAttrib);
    DebugType( thresholdOffset, ref ds.firstAttrib);
    DebugType( casingThickness, ref ds.firstAttrib);
    DebugType( casingDepth, ref ds.firstAttrib);
    DebugIfcId( shapeAspectStyle, ref ds.firstAttrib);
    DebugType( liningToPanelOffsetX, ref ds.firstAttrib);
    DebugType( liningToPanelOffsetY, ref ds.firstAttrib);

    if( ds.nesting == 0)
      Console.WriteLine( ")");
  }


  public override string TypeString()
  {
    return "IFCDOORLININGPROPERTIES";
  }


  /// <summary>
  /// Reads thirteen optional attributes by position; when a read returns false, that field stays
  /// unassigned.
  /// </summary>
  public override void ReadStep( IfcReadStruct rs)
  {
    // Nesting is raised so that the base reads its last attribute with a comma, because this
    // type's attributes follow it.
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var del = RStepDelimiter.Komma;

    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out string val))
      liningDepth = new IfcPositiveLengthMeasure( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      liningThickness = new IfcNonNegativeLengthMeasure( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      thresholdDepth = new IfcPositiveLengthMeasure( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      thresholdThickness = new IfcNonNegativeLengthMeasure( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      transomThickness = new IfcNonNegativeLengthMeasure( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      transomOffset = new IfcLengthMeasure( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      liningOffset = new IfcLengthMeasure( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      thresholdOffset = new IfcLengthMeasure( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      casingThickness = new IfcPositiveLengthMeasure( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      casingDepth = new IfcPositiveLengthMeasure( val);
    // The shape aspect is read as an id reference, placed between the plain measures in the same
    // comma-delimited sequence.
    ReadNextIfcId( rs, RStepOccurrence.Optional, del, ref shapeAspectStyle);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      liningToPanelOffsetX = new IfcLengthMeasure( val);
    // LiningToPanelOffsetY is the last attribute; at the outermost level it is read with
    // KommaParen, which also consumes the closing parenthesis.
    if( rs.reader.nesting == 0)
      del = RStepDelimiter.KommaParen;
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      liningToPanelOffsetY = new IfcLengthMeasure( val);
  }


  /// <summary>
  /// The TransferPropertyDefinition check comes first and applies at every nesting level, so a
  /// target that refuses property definitions receives nothing from this class or its bases.
  /// </summary>
  public override void TransferData( IfcTransfer ts)
  {
    if( !ts.TransferPropertyDefinition())
      return;
    // Only the outermost call opens the property definition, naming it from the type string and
    // the set's Name value; a false return skips the whole set.
    if( ts.nesting == 0 && !ts.PropertyDefinitionBegin( TypeString(), Name.Val))
      return;
    ts.nesting++;
    base.TransferData(ts);
    ts.nesting--;

    // The measures are written under their schema attribute names through TypeTransferData.
    TypeTransferData( ts, liningDepth, "LiningDepth");
    TypeTransferData( ts, liningThickness, "LiningThickness");
    TypeTransferData( ts, thresholdDepth, "ThresholdDepth");
    TypeTransferData( ts, thresholdThickness, "ThresholdThickness");
    TypeTransferData( ts, transomThickness, "TransomThickness");
    TypeTransferData( ts, transomOffset, "TransomOffset");
    TypeTransferData( ts, liningOffset, "LiningOffset");
    TypeTransferData( ts, thresholdOffset, "ThresholdOffset");
    TypeTransferData( ts, casingThickness, "CasingThickness");
    TypeTransferData( ts, casingDepth, "CasingDepth");
    TypeTransferData( ts, liningToPanelOffsetX, "LiningToPanelOffsetX");
    TypeTransferData( ts, liningToPanelOffsetY, "LiningToPanelOffsetY");

    // The property definition is closed once, by the outermost call.
    if( ts.nesting == 0)
      ts.PropertyDefinitionEnd();
  }


}
} // Ifc4
