/*
 * Holds the attributes of an IFC document-information record and fills them from a STEP entity
 * instance. Each attribute is read by position in schema order, after the base class has consumed
 * the inherited ones. ReadStep and DoDebug both raise a shared nesting counter around their base
 * call, so only the outermost class closes the instance: the reader switches to the closing
 * delimiter for its last attribute, and the debug printer writes the final parenthesis. Text
 * values are wrapped in their IFC value types, actor references become select wrappers, and the
 * two enumerations are parsed by name.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
using static DalneTra.Core.IfcType;


namespace DalneTra.Ifc4 {
// ENTITY IfcDocumentInformation   SUBTYPE OF (IfcExternalInformation);
//   Identification    : IfcIdentifier;
//   Name              : IfcLabel;
//   Description       : OPTIONAL IfcText;
//   Location          : OPTIONAL IfcURIReference;
//   Purpose           : OPTIONAL IfcText;
//   IntendedUse       : OPTIONAL IfcText;
//   Scope             : OPTIONAL IfcText;
//   Revision          : OPTIONAL IfcLabel;
//   DocumentOwner     : OPTIONAL IfcActorSelect;
//   Editors           : OPTIONAL SET [1:?] OF IfcActorSelect;
//   CreationTime      : OPTIONAL IfcDateTime;
//   LastRevisionTime  : OPTIONAL IfcDateTime;
//   ElectronicFormat  : OPTIONAL IfcIdentifier;
//   ValidFrom         : OPTIONAL IfcDate;
//   ValidUntil        : OPTIONAL IfcDate;
//   Confidentiality   : OPTIONAL IfcDocumentConfidentialityEnum;
//   Status            : OPTIONAL IfcDocumentStatusEnum;
// END_ENTITY;


public class IfcDocumentInformation : IfcExternalInformation
{


  // Identification    : IfcIdentifier;
  public IfcIdentifier Identification => identification;
  private IfcIdentifier identification;

  // Name              : IfcLabel;
  public IfcLabel Name => name;
  private IfcLabel name;

  // Description       : OPTIONAL IfcText;
  public IfcText Description => description;
  private IfcText description;

  // Location          : OPTIONAL IfcURIReference;
  public IfcURIReference Location => location;
  private IfcURIReference location;

  // Purpose           : OPTIONAL IfcText;
  public IfcText Purpose => purpose;
  private IfcText purpose;

  // IntendedUse       : OPTIONAL IfcText;
  public IfcText IntendedUse => intendedUse;
  private IfcText intendedUse;

  // Scope             : OPTIONAL IfcText;
  public IfcText Scope => scope;
  private IfcText scope;

  // Revision          : OPTIONAL IfcLabel;
  public IfcLabel Revision => revision;
  private IfcLabel revision;

  // DocumentOwner     : OPTIONAL IfcActorSelect;
  public IfcActorSelect DocumentOwner => documentOwner;
  /// <summary>
  /// Wraps whatever ReadNextIfcIdOrNamedType returned, so it may hold either an entity reference or
  /// an inline typed value; it stays unassigned when the attribute is omitted.
  /// </summary>
  private IfcActorSelect documentOwner;

  // Editors           : OPTIONAL SET [1:?] OF IfcActorSelect;
  public SetOf_IfcActorSelect_1_n Editors => editors;
  /// <summary>
  /// Created only when ReadStep finds the list; if the attribute is omitted, the field stays null
  /// rather than holding an empty set.
  /// </summary>
  private SetOf_IfcActorSelect_1_n editors;

  // CreationTime      : OPTIONAL IfcDateTime;
  public IfcDateTime CreationTime => creationTime;
  private IfcDateTime creationTime;

  // LastRevisionTime  : OPTIONAL IfcDateTime;
  public IfcDateTime LastRevisionTime => lastRevisionTime;
  private IfcDateTime lastRevisionTime;

  // ElectronicFormat  : OPTIONAL IfcIdentifier;
  public IfcIdentifier ElectronicFormat => electronicFormat;
  private IfcIdentifier electronicFormat;

  // ValidFrom         : OPTIONAL IfcDate;
  public IfcDate ValidFrom => validFrom;
  private IfcDate validFrom;

  // ValidUntil        : OPTIONAL IfcDate;
  public IfcDate ValidUntil => validUntil;
  private IfcDate validUntil;

  // Confidentiality   : OPTIONAL IfcDocumentConfidentialityEnum;
  public IfcDocumentConfidentialityEnum Confidentiality => confidentiality;
  /// <summary>
  /// Holds 0 when the value is omitted or not recognised, because Enum.TryParse writes the default
  /// to its out argument on failure.
  /// </summary>
  private IfcDocumentConfidentialityEnum confidentiality;

  // Status            : OPTIONAL IfcDocumentStatusEnum;
  public IfcDocumentStatusEnum Status => status;
  private IfcDocumentStatusEnum status;



  /// <summary>
  /// Prints the inherited attributes first, then this type's attributes in schema order;
  /// ds.firstAttrib is shared by every call, so the separator logic knows whether anything has been
  /// written yet.
  /// </summary>
  public override void DoDebug( ref DebugStruct ds)
  {
    // Raising nesting stops the base from printing its closing parenthesis; only the call that
    // sees nesting back at zero closes the instance.
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    DebugType( identification, ref ds.firstAttrib);
    DebugType( name, ref ds.firstAttrib);
    DebugType( description, ref ds.firstAttrib);
    DebugType( location, ref ds.firstAttrib);
    DebugType( purpose, ref ds.firstAttrib);
    DebugType( intendedUse, ref ds.firstAttrib);
    DebugType( scope, ref ds.firstAttrib);
    DebugType( revision, ref ds.firstAttrib);
    DebugSelect( documentOwner, ref ds.firstAttrib);
    // Editors elements use their own first flag, so the first element gets no leading separator
    // whatever has been printed before the list.
    bool first = true;
    if( DebugListOpen( Editors, ref ds.firstAttrib)) {
      foreach( var v in Editors) {
        DebugSelect( v, ref first);
      }
      Console.Write( ")");
    }
    DebugType( creationTime, ref ds.firstAttrib);
    DebugType( lastRevisionTime, ref ds.firstAttrib);
    DebugType( electronicFormat, ref ds.firstAttrib);
    DebugType( validFrom, ref ds.firstAttrib);
    DebugType( validUntil, ref ds.firstAttrib);
    // Enums are printed by their symbolic name, using the "G" format, not by their numeric value.
    DebugEnum( confidentiality.ToString("G"), ref ds.firstAttrib);
    DebugEnum( status.ToString("G"), ref ds.firstAttrib);

    if( ds.nesting == 0)
      Console.WriteLine( ")");
  }


  public override string TypeString()
  {
    return "IFCDOCUMENTINFORMATION";
  }


  /// <summary>
  /// Attributes are consumed strictly in schema order; moving or dropping a read shifts every later
  /// value into the wrong field.
  /// </summary>
  public override void ReadStep( IfcReadStruct rs)
  {
    // With nesting above zero, the base reads its last attribute with a plain comma, because this
    // type's attributes follow it.
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var del = RStepDelimiter.Komma;

    if( rs.reader.ReadNextAttrib( RStepOccurrence.Required, del, out string val))
      identification = new IfcIdentifier( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Required, del, out val))
      name = new IfcLabel( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      description = new IfcText( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      location = new IfcURIReference( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      purpose = new IfcText( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      intendedUse = new IfcText( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      scope = new IfcText( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      revision = new IfcLabel( val);
    // The owner may be an id or a typed value; it is wrapped in an IfcActorSelect only when the
    // read succeeds.
    if( ReadNextIfcIdOrNamedType( rs, RStepOccurrence.Optional, del, out IfcBase id)) 
      documentOwner = new IfcActorSelect( id);

    // For a list such as (#10,#11), each element is read with KommaParen so that the closing
    // parenthesis can end it; the loop runs until the read helper sets done, then ReadListEnd
    // consumes the delimiter after the list.
    if( rs.reader.ReadListBegin( RStepOccurrence.Optional, del)) {
      editors = new SetOf_IfcActorSelect_1_n();
      bool done = false;
      while( !done) {
        if( ReadIfcIdOrNamedType( rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase vid, ref done))
          editors.Add( new IfcActorSelect( vid));
      }
      rs.reader.ReadListEnd( del);
    }

    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      creationTime = new IfcDateTime( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      lastRevisionTime = new IfcDateTime( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      electronicFormat = new IfcIdentifier( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      validFrom = new IfcDate( val);
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out val))
      validUntil = new IfcDate( val);
    // A failed parse stores 0 in confidentiality rather than keeping an earlier value.
    if( rs.reader.ReadNextEnum( RStepOccurrence.Optional, del, out string enumStr))
      Enum.TryParse<IfcDocumentConfidentialityEnum>( enumStr, out confidentiality);
    // Status is the last attribute, so only the outermost class (nesting 0) reads it with
    // KommaParen to consume the closing parenthesis; when this class is a base of another type it
    // keeps the comma.
    if( rs.reader.nesting == 0)
      del = RStepDelimiter.KommaParen;
    if( rs.reader.ReadNextEnum( RStepOccurrence.Optional, del, out enumStr))
      Enum.TryParse<IfcDocumentStatusEnum>( enumStr, out status);
  }


}
} // Ifc4
