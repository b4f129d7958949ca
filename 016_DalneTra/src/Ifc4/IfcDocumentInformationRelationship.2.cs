/*
 * Models a one-to-many relation between document-information records, keeping the relating and
 * related documents as entity ids that are resolved through the database only on request. ReadStep
 * reads the relating id, then the id list, then the optional label, and switches to the closing
 * delimiter for the label only at the outermost level. DoDebug prints the same attributes after
 * the inherited ones.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
using static DalneTra.Core.IfcType;


namespace DalneTra.Ifc4 {
// ENTITY IfcDocumentInformationRelationship   SUBTYPE OF (IfcResourceLevelRelationship);
//   RelatingDocument    : IfcDocumentInformation;
//   RelatedDocuments    : SET [1:?] OF IfcDocumentInformation;
//   RelationshipType    : OPTIONAL IfcLabel;
// END_ENTITY;


public class IfcDocumentInformationRelationship : IfcResourceLevelRelationship
{


  // RelatingDocument    : IfcDocumentInformation;
  public IfcId RelatingDocument => relatingDocument;
  private IfcId relatingDocument;

  /// <summary>
  /// Looks the stored id up in ifcDB. It returns null when no id was read, or when the entity found
  /// is not an IfcDocumentInformation, because the as cast then yields null.
  /// </summary>
  public IfcDocumentInformation GetRelatingDocument()
  {
    if( relatingDocument != null)
      return ifcDB.GetEntity( relatingDocument.DbId) as IfcDocumentInformation;
    return null;
  }

  // RelatedDocuments    : SET [1:?] OF IfcDocumentInformation;
  public SetOf_IfcDocumentInformation_1_n RelatedDocuments => relatedDocuments;
  /// <summary>
  /// Holds raw ids, not entities; resolve each element through the database when the document
  /// itself is needed.
  /// </summary>
  private SetOf_IfcDocumentInformation_1_n relatedDocuments;

  // RelationshipType    : OPTIONAL IfcLabel;
  public IfcLabel RelationshipType => relationshipType;
  private IfcLabel relationshipType;



  public override void DoDebug( ref DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    DebugIfcId( relatingDocument, ref ds.firstAttrib);
    bool first = true;
    if( DebugListOpen( RelatedDocuments, ref ds.firstAttrib)) {
      foreach( var v in RelatedDocuments) {
        DebugIfcId( v, ref first);
      }
      Console.Write( ")");
    }
    DebugType( relationshipType, ref ds.firstAttrib);

    if( ds.nesting == 0)
      Console.WriteLine( ")");
  }


  public override string TypeString()
  {
    return "IFCDOCUMENTINFORMATIONRELATIONSHIP";
  }


  public override void ReadStep( IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var del = RStepDelimiter.Komma;

    ReadNextIfcId( rs, RStepOccurrence.Required, del, ref relatingDocument);
    // The list is marked Required, but if ReadListBegin returns false the set stays null.
    if( rs.reader.ReadListBegin( RStepOccurrence.Required, del)) {
      relatedDocuments = new SetOf_IfcDocumentInformation_1_n();
      bool done = false;
      while( !done) {
        // Each element is read with KommaParen so that the list's closing parenthesis can end the
        // loop.
        if( ReadIfcId( rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId vid, ref done))
          relatedDocuments.Add( vid);
      }
      rs.reader.ReadListEnd( del);
    }
    if( rs.reader.nesting == 0)
      del = RStepDelimiter.KommaParen;
    if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, del, out string val))
      relationshipType = new IfcLabel( val);
  }


}
} // Ifc4
