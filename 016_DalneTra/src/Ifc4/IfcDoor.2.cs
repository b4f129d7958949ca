/*
 * Represents a door element with optional overall dimensions, type and operation enums, and a
 * user-defined operation label. ReadStep reads these after the inherited building-element
 * attributes, DoDebug prints them, and TransferData writes them to an IfcTransfer target. All
 * three methods use a nesting counter so that only the outermost call opens or closes the
 * instance, which lets subtypes reuse this code unchanged.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
using static DalneTra.Core.IfcType;


namespace DalneTra.Ifc4 {
// ENTITY IfcDoor   SUBTYPE OF (IfcBuildingElement);
//   OverallHeight        : OPTIONAL IfcPositiveLengthMeasure;
//   OverallWidth         : OPTIONAL IfcPositiveLengthMeasure;
//   PredefinedType       : OPTIONAL IfcDoorTypeEnum;
//   OperationType        : OPTIONAL IfcDoorTypeOperationEnum;
//   UserDefinedOperationType : OPTIONAL IfcLabel;
// END_ENTITY;


public class IfcDoor : IfcBuildingElement
{


  // OverallHeight        : OPTIONAL IfcPositiveLengthMeasure;
  public IfcPositiveLengthMeasure OverallHeight => overallHeight;
  private IfcPositiveLengthMeasure overallHeight;

  // OverallWidth         : OPTIONAL IfcPositiveLengthMeasure;
  public IfcPositiveLengthMeasure OverallWidth => overallWidth;
  private IfcPositiveLengthMeasure overallWidth;

  // PredefinedType       : OPTIONAL IfcDoorTypeEnum;
  public IfcDoorTypeEnum PredefinedType => predefinedType;
  /// <summary>
  /// Holds 0 when the value is absent or cannot be parsed; TransferData can treat 0 as not set.
  /// </summary>
  private IfcDoorTypeEnum predefinedType;

  // OperationType        : OPTIONAL IfcDoorTypeOperationEnum;
  public IfcDoorTypeOperationEnum OperationType => operationType;
  private IfcDoorTypeOperationEnum operationType;

  // UserDefinedOperationType : OPTIONAL IfcLabel;
  public IfcLabel UserDefinedOperationType => userDefinedOperationType;
  private IfcLabel userDefinedOperationType;



  public override void DoDebug( ref DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    DebugType( overallHeight, ref ds.firstAttrib);
    DebugType( overallWidth, ref ds.firstAttrib);
    DebugEnum( predefinedType.ToString("G"), ref ds.firstAttrib);
    DebugEnum( operationType.ToString("G"), ref ds.firstAttrib);
    DebugType( userDefinedOperationType, ref ds.firstAttrib);

    if( ds.nesting == 0)
      Console.WriteLine( ")");
  }


  public override string TypeString()
  {
    return "IFCDOOR";
  }


  public override void ReadStep( IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var del = RStepDelimiter.Komma;

    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out string attr))
      overallHeight = new IfcPositiveLengthMeasure( attr);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out attr))
      overallWidth = new IfcPositiveLengthMeasure( attr);
    if( rs.reader.ReadNextEnum( RStepOccurrence.Optional, del, out string enumStr))
      Enum.TryParse<IfcDoorTypeEnum>( enumStr, out predefinedType);
    if( rs.reader.ReadNextEnum( RStepOccurrence.Optional, del, out enumStr))
      Enum.TryParse<IfcDoorTypeOperationEnum>( enumStr, out operationType);
    if( rs.reader.nesting == 0)
      del = RStepDelimiter.KommaParen;
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out attr))
      userDefinedOperationType = new IfcLabel( attr);
  }


  /// <summary>
  /// Only the outermost call opens the entity, and if EntityBegin refuses it nothing is written.
  /// Nested calls from a subtype go straight to adding attributes inside the entity the subtype
  /// opened.
  /// </summary>
  public override void TransferData( IfcTransfer ts)
  {
    if( ts.nesting == 0 && !ts.EntityBegin( TypeString()))
      return;
    // Raising nesting keeps the base from opening an entity of its own or ending this one.
    ts.nesting++;
    base.TransferData(ts);
    ts.nesting--;

    TypeTransferData( ts, overallHeight, "OverallHeight");
    TypeTransferData( ts, overallWidth, "OverallWidth");
    // When IgnoreEnumsNotSet is on, a value of 0 (what an omitted or unparsed enum holds) is
    // skipped; when it is off, the enum is written even if it is 0.
    if( !ts.IgnoreEnumsNotSet() || predefinedType != 0)
      ts.AddEnum( "PredefinedType", predefinedType.ToString("G"));
    if( !ts.IgnoreEnumsNotSet() || operationType != 0)
      ts.AddEnum( "OperationType", operationType.ToString("G"));
    TypeTransferData( ts, userDefinedOperationType, "UserDefinedOperationType");

    // Attached data and the entity end are written once, by the outermost call, after every
    // attribute including those of the base classes.
    if( ts.nesting == 0) {
      TransferAttached( ts);
      ts.EntityEnd();
    }
  }


}
} // Ifc4
