/*
 * Represents a reference to an external document, with an optional description and an optional id
 * pointing to a document-information record. ReadStep reads both after the base attributes, and
 * GetReferencedDocument resolves the id through the database.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
using static DalneTra.Core.IfcType;


namespace DalneTra.Ifc4 {
// ENTITY IfcDocumentReference   SUBTYPE OF (IfcExternalReference);
//   Description          : OPTIONAL IfcText;
//   ReferencedDocument   : OPTIONAL IfcDocumentInformation;
// END_ENTITY;


public class IfcDocumentReference : IfcExternalReference
{


  // Description          : OPTIONAL IfcText;
  public IfcText Description => description;
  private IfcText description;

  // ReferencedDocument   : OPTIONAL IfcDocumentInformation;
  public IfcId ReferencedDocument => referencedDocument;
  private IfcId referencedDocument;

  /// <summary>
  /// Returns null when the reference was omitted, or when the id resolves to an entity of another
  /// type.
  /// </summary>
  public IfcDocumentInformation GetReferencedDocument()
  {
    if( referencedDocument != null)
      return ifcDB.GetEntity( referencedDocument.DbId) as IfcDocumentInformation;
    return null;
  }



  public override void DoDebug( ref DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    DebugType( description, ref ds.firstAttrib);
    DebugIfcId( referencedDocument, ref ds.firstAttrib);

    if( ds.nesting == 0)
      Console.WriteLine( ")");
  }


  public override string TypeString()
  {
    return "IFCDOCUMENTREFERENCE";
  }


  public override void ReadStep( IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var del = RStepDelimiter.Komma;

    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out string val))
      description = new IfcText( val);
    // The reference is the last attribute, so only at the outermost level is it read with
    // KommaParen, which also consumes the closing parenthesis.
    if( rs.reader.nesting == 0)
      del = RStepDelimiter.KommaParen;
    ReadNextIfcId( rs, RStepOccurrence.Optional, del, ref referencedDocument);
  }


}
} // Ifc4
