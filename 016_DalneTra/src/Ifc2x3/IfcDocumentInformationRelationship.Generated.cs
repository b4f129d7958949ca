using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;


namespace DalneTra.Ifc2x3;

////<summary>
///Definition from IFC2x3: <para>
/// </para><para>
/// 
/// 
/// Assigns one to many related documents to a defining document (i.e. as supporting documentation). 
/// This allows modelling, e.g. drawings being classified in regards to drawing standards. 
/// The entity is used, e.g. to allow modelling the relationship from a defining standards document to
/// the related documents that need to adopt any predefined numbering format.</para>
/// <para>
/// 
/// </para><para>
/// NOTE  Just as with the related entity
/// IfcDocumentInformation, use of this class is optional. It would be used only if the IFC
/// implementation needs to exchange information about document instances that are related
/// as part of the project information.</para>
/// <para>
/// 
/// </para><para>
/// NOTE  The IfcDocumenttInformationRelationship class does not provide the actual content of the document.
/// It can be considered as the administrative information that documents the relationship between
/// the associated documents</para>
/// <para>
/// </para><summary>
///
/// <summary>
public class IfcDocumentInformationRelationship : IfcEntity {

	////<summary>
	///Definition from IFC:
	///
	///Identification of the document to which related documents are assigned.
	///
	///HISTORY IFC2x Edition 3 - attribute name from RelatingDocument to ReferencedDocument. 
	///HISTORY IFC2x Edition 4 RC3 - attribute name ReferencedDocument changed to RelatingDocument.
	///</summary>
	private IfcId relatingDocument;

	////<summary>
	///Definition from IFC:
	///
	///Identification of documents, that are assigned to the related document by this document relationship.
	///</summary>
	private SetOf_IfcDocumentInformation_1_n relatedDocuments;

	////<summary>
	///Definition from IFC:
	///
	///Label for the nature of a specific document information relationship.
	///</summary>
	private IfcLabel relationshipType;

///<summary>
///Returns entity type name string
///</summary>
public override string TypeString(){ 	return "IFCDOCUMENTINFORMATIONRELATIONSHIP"; 	}




///<summary>
///Returns attribute RelatingDocument
///</summary>
public IfcId RelatingDocument { 	get{ 	return relatingDocument; } 	}

/// <summary>
/// Null when unset or when the referenced entity is not an IfcDocumentInformation.
/// </summary>
public IfcDocumentInformation? GetRelatingDocument()
{
	if (relatingDocument != null)
		return ifcDB.GetEntity(relatingDocument.DbId) as IfcDocumentInformation;
	return null;
}


///<summary>
///Returns attribute RelatedDocuments
///</summary>
public SetOf_IfcDocumentInformation_1_n RelatedDocuments{ 	get{ 	return relatedDocuments;	} 	}



///<summary>
///Returns attribute RelationshipType
///</summary>
public IfcLabel RelationshipType{ 	get{ 	return relationshipType;	} 	}


/// <summary>
/// Prints the relating document, the related list and the label in file order.
/// </summary>
public override void DoDebug(ref IfcEntity.DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;

	DebugIfcId(relatingDocument, ref ds.firstAttrib);
	var firstElement = true;
	if(IfcEntity.DebugListOpen(RelatedDocuments, ref ds.firstAttrib)){
		foreach(var arrayValue in RelatedDocuments)
			DebugIfcId(arrayValue, ref firstElement);
		Console.Write(")");
	}
	IfcType.DebugType(relationshipType, ref ds.firstAttrib); 	if(ds.nesting == 0) Console.WriteLine(")");
}



/// <summary>
/// The relating document and the list are required; the relationship label is optional.
/// </summary>
public override void ReadStep(IfcReadStruct rs) {
	var delim = RStepDelimiter.Komma;
	ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingDocument);
	if(rs.reader.ReadListBegin(RStepOccurrence.Required, delim)){
		relatedDocuments = new SetOf_IfcDocumentInformation_1_n();
		var listEnd = false;
		// Each element is read against "," or ")"; the loop stops when the element reader reports
		// the list end.
		while(!listEnd)
			if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId attrib_id, ref listEnd))
				relatedDocuments.Add(attrib_id);
		// Consumes the delimiter following the list itself.
		rs.reader.ReadListEnd(delim);
	}

	// Relationship type is the last attribute and so the only one that may end at ")".
	if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var attr))
		relationshipType = new IfcLabel(attr);
}


} 	////End of auto-generated code

//
// Human edited from here onwards...
//
