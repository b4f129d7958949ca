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
/// The document information class provides the definition of identifieable chunks of written
/// information that may be needed as part of the project documentation. The use of the
/// document information entity is optional. It would be used if the IFC implementation
/// needs to exchange information about document instances as part of the project information.</para>
/// <para>
/// 
/// </para><para>
/// NOTE  The IfcDocumenttInformation class does not provide the actual content of the document.
/// It can be considered as the administrative information associated with the document.</para>
/// <para>
/// 
/// </para><para>
/// HISTORY  New entity in IFC Release 1.0. Moved to kernel IFC 2x Edition 2.</para>
/// <para>
/// </para><summary>
///
/// <summary>
public class IfcDocumentInformation : IfcEntity {
	////<summary>
	///Definition from IFC:
	///
	///Identification that is assigned to the document. This attribute is not sufficient for global identification, but needs to be used together with the name of the issuing entity.
	///</summary>
	private IfcIdentifier documentId;

	////<summary>
	///Definition from IFC:
	///
	///User Defined Name of the document.
	///</summary>
	private IfcLabel name;

	////<summary>
	///Definition from IFC:
	///
	///Additional descriptive text, that helps clarification of the document's content or structure.
	///</summary>
	private IfcText description;

	////<summary>
	///Definition from IFC:
	///
	///Reference to documents containing supporting information.
	///</summary>
	private SetOf_IfcDocumentReference_1_n documentReferences;

	////<summary>
	///Definition from IFC:
	///
	///The purpose for which the document was issued.  
	///This attribute shall be declared, if it is different from NONE for documents that have a structure of versions.
	///</summary>
	private IfcText purpose;

	////<summary>
	///Definition from IFC:
	///intended use of documented information.
	///</summary>
	private IfcText intendedUse;

	////<summary>
	///Definition from IFC:
	///
	///Describes the extent of the documented information, or the task to be carried out that
	///is associated with the document.
	///</summary>
	private IfcText scope;

	////<summary>
	///Definition from IFC:
	///
	///Revision (version) identification within a certain versions lifecycle stage.
	///</summary>
	private IfcLabel revision;

	////<summary>
	///Definition from IFC:
	///
	///Actor that is primarily accountable for the content of the document.
	///</summary>
	private IfcActorSelect documentOwner;

	////<summary>
	///Definition from IFC:
	///
	///Set of actors that are assigned editing responsibilities for the content of the document.
	///</summary>
	private SetOf_IfcActorSelect_1_n editors;

	////<summary>
	///Definition from IFC:
	///
	///Time when the document is created. This is typically in international format: YYYY:MM:DD:HH:MM:SS:Z. If no creation time is to be supplied, all elements need to be filled with a question mark (?).
	///
	///NOTE Changed to type IFCDATETIME in the IFC 2x3 change request
	///</summary>
	private IfcId creationTime;

	////<summary>
	///Definition from IFC:
	///
	///Time when the document was last revised. This assumes that the document is maintained in a database structure supporting revision maintenance. This is typically in international format: YYYY:MM:DD:HH:MM:SS:Z. If no last revision time is to be supplied, all elements need to be filled with a question mark (?).
	///
	///NOTE Changed to type IFCDATETIME in the IFC 2x3 change request
	///</summary>
	private IfcId lastRevisionTime;

	////<summary>
	///Definition from IFC specification: definition is lengthy
	///
	///Electronic format of the associated document, if the document is a digital one. If this information is not applicable to the specific document, it should be set to NULL.
	///
	///NOTE: For IFC release 2.x, the use of the IfcApplication entity is no longer provided, since it was no different from the information provided by IfcOrganization. The <groupingheader type="main" title="Electronic File Formats and Protocols"/> describes various electronic file formats being applied.
	///</summary>
	private IfcId electronicFormat;

	////<summary>
	///Definition from IFC specification: definition is lengthy
	///
	///Valid from which calendar day the associated document is valid. Defines the begin of the date range for which this document applies.
	///
	///NOTE	- Consistency rule: GB_ValidFromUntil:
	///WR1 : IF EXISTS (SELF.ValidFrom)
	///     AND EXISTS (SELF.ValidUntil)
	///      THEN SELF.ValidUntil.DayComponent >= SELF.ValidFrom.DayComponent
	///      AND SELF.ValidUntil.MonthComponent >= SELF.ValidFrom.MonthComponent
	///      AND SELF.ValidUntil.YearComponent >= SELF.ValidFrom.YearComponent;
	///</summary>
	private IfcId validFrom;

	////<summary>
	///Definition from IFC specification: definition is lengthy
	///
	///Valid until which calendar day the associated document is valid. Defines the end of the date range for which this document applies.
	///
	///NOTE	- Consistency rule: GB_ValidFromUntil
	///WR1 : IF EXISTS (SELF.ValidFrom)
	///     AND EXISTS (SELF.ValidUntil)
	///      THEN SELF.ValidUntil.DayComponent >= SELF.ValidFrom.DayComponent
	///      AND SELF.ValidUntil.MonthComponent >= SELF.ValidFrom.MonthComponent
	///      AND SELF.ValidUntil.YearComponent >= SELF.ValidFrom.YearComponent;
	///</summary>
	private IfcId validUntil;

	////<summary>
	///Definition from IFC:
	///
	///The degree of confidentiality of the document.
	///
	///Values:  
	///PUBLIC - publically available document with no confidentiality restriction;
	///RESTRICTED - document provided with restrictive notes, e.g. CONFIDENTIAL;
	///PERSONAL - individually documents with restrictive relevancy;
	///USERDEFINED - custom specific confidentiality specification;
	///NOTKNOWN - confidentiality information not supplied.
	///</summary>
	private IfcDocumentConfidentialityEnum confidentiality;

	////<summary>
	///Definition from IFC:
	///
	///The progress status of the document with regard to a predefined document lifecycle.
	///
	///Values:
	///DRAFT - preliminary issue;
	///FINALDRAFT - near to final version, ready for experts review;
	///FINAL - final document ready for publishing;
	///REVISION - document is released and is part of a revision lifecycle;
	///NOTDEFINED - information not supplied.
	///</summary>
	private IfcDocumentStatusEnum status;

///<summary>
///Returns entity type name string
///</summary>
public override string TypeString(){ 	return "IFCDOCUMENTINFORMATION"; 	}



///<summary>
///Returns attribute DocumentId
///</summary>
public IfcIdentifier DocumentId{ 	get{ 	return documentId;	} 	}



///<summary>
///Returns attribute Name
///</summary>
public IfcLabel Name{ 	get{ 	return name;	} 	}



///<summary>
///Returns attribute Description
///</summary>
public IfcText Description{ 	get{ 	return description;	} 	}



///<summary>
///Returns attribute DocumentReferences
///</summary>
public SetOf_IfcDocumentReference_1_n DocumentReferences{ 	get{ 	return documentReferences;	} 	}



///<summary>
///Returns attribute Purpose
///</summary>
public IfcText Purpose{ 	get{ 	return purpose;	} 	}



///<summary>
///Returns attribute IntendedUse
///</summary>
public IfcText IntendedUse{ 	get{ 	return intendedUse;	} 	}



///<summary>
///Returns attribute Scope
///</summary>
public IfcText Scope{ 	get{ 	return scope;	} 	}



///<summary>
///Returns attribute Revision
///</summary>
public IfcLabel Revision{ 	get{ 	return revision;	} 	}



///<summary>
///Returns attribute DocumentOwner
///</summary>
public IfcActorSelect DocumentOwner{ 	get{ 	return documentOwner;	} 	}



///<summary>
///Returns attribute Editors
///</summary>
public SetOf_IfcActorSelect_1_n Editors{ 	get{ 	return editors;	} 	}



///<summary>
///Returns attribute CreationTime
///</summary>
public IfcId CreationTime { 	get{ 	return creationTime; } 	}


///<summary>
///Returns referenced entity
///</summary>
public IfcDateAndTime? GetCreationTime()
{
	// A missing optional reference yields null; a reference to an entity of another type also
	// yields null through the "as" cast.
	if (creationTime != null)
		return ifcDB.GetEntity(creationTime.DbId) as IfcDateAndTime;
	return null;
}


///<summary>
///Returns attribute LastRevisionTime
///</summary>
public IfcId LastRevisionTime { 	get{ 	return lastRevisionTime; } 	}

/// <summary>
/// Same lookup rule as GetCreationTime: null when unset or when the referenced entity is not an
/// IfcDateAndTime.
/// </summary>
public IfcDateAndTime? GetLastRevisionTime()
{
	if (lastRevisionTime != null)
		return ifcDB.GetEntity(lastRevisionTime.DbId) as IfcDateAndTime;
	return null;
}


///<summary>
///Returns attribute ElectronicFormat
///</summary>
public IfcId ElectronicFormat { 	get{ 	return electronicFormat; } 	}

/// <summary>
/// Resolves the stored id through the database; null when unset or of another type.
/// </summary>
public IfcDocumentElectronicFormat? GetElectronicFormat()
{
	if (electronicFormat != null)
		return ifcDB.GetEntity(electronicFormat.DbId) as IfcDocumentElectronicFormat;
	return null;
}


///<summary>
///Returns attribute ValidFrom
///</summary>
public IfcId ValidFrom { 	get{ 	return validFrom; } 	}

/// <summary>
/// Null when unset or when the referenced entity is not an IfcCalendarDate.
/// </summary>
public IfcCalendarDate? GetValidFrom()
{
	if (validFrom != null)
		return ifcDB.GetEntity(validFrom.DbId) as IfcCalendarDate;
	return null;
}


///<summary>
///Returns attribute ValidUntil
///</summary>
public IfcId ValidUntil { 	get{ 	return validUntil; } 	}

/// <summary>
/// Null when unset or when the referenced entity is not an IfcCalendarDate.
/// </summary>
public IfcCalendarDate? GetValidUntil()
{
	if (validUntil != null)
		return ifcDB.GetEntity(validUntil.DbId) as IfcCalendarDate;
	return null;
}


///<summary>
///Returns attribute Confidentiality
///</summary>
public IfcDocumentConfidentialityEnum Confidentiality{ 	get{ 	return confidentiality;	} 	}



///<summary>
///Returns attribute Status
///</summary>
public IfcDocumentStatusEnum Status{ 	get{ 	return status;	} 	}


/// <summary>
/// Attributes print in the same order ReadStep reads them, so the output mirrors the file record.
/// </summary>
public override void DoDebug(ref IfcEntity.DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;

	IfcType.DebugType(documentId, ref ds.firstAttrib);
	IfcType.DebugType(name, ref ds.firstAttrib);
	IfcType.DebugType(description, ref ds.firstAttrib);
	// List elements use their own first-element flag, so separators inside the list do not disturb
	// the attribute separators.
	var firstElement = true;
	// DebugListOpen is false for an absent list, so nothing but the separator is printed for it
	// and no closing parenthesis is written.
	if(IfcEntity.DebugListOpen(DocumentReferences, ref ds.firstAttrib)){
		foreach(var arrayValue in DocumentReferences)
			DebugIfcId(arrayValue, ref firstElement);
		Console.Write(")");
	}
	IfcType.DebugType(purpose, ref ds.firstAttrib);
	IfcType.DebugType(intendedUse, ref ds.firstAttrib);
	IfcType.DebugType(scope, ref ds.firstAttrib);
	IfcType.DebugType(revision, ref ds.firstAttrib);
	DebugSelect(documentOwner, ref ds.firstAttrib);
	// Reset so the editors list starts without a leading separator.
	firstElement = true;
	if(IfcEntity.DebugListOpen(Editors, ref ds.firstAttrib)){
		foreach(var arrayValue in Editors)
			DebugSelect(arrayValue, ref firstElement);
		Console.Write(")");
	}
	DebugIfcId(creationTime, ref ds.firstAttrib);
	DebugIfcId(lastRevisionTime, ref ds.firstAttrib);
	DebugIfcId(electronicFormat, ref ds.firstAttrib);
	DebugIfcId(validFrom, ref ds.firstAttrib);
	DebugIfcId(validUntil, ref ds.firstAttrib);
	IfcEntity.DebugEnum(confidentiality.ToString("G"), ref ds.firstAttrib);
	IfcEntity.DebugEnum(status.ToString("G"), ref ds.firstAttrib); 	if(ds.nesting == 0) Console.WriteLine(")");
}



/// <summary>
/// The field order below must match the attribute order of the record in the file; each read
/// consumes one attribute.
/// </summary>
public override void ReadStep(IfcReadStruct rs) {
	var delim = RStepDelimiter.Komma;
	// DocumentId and Name are required; the other attributes may be absent and leave their fields
	// unset.
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out var attr))
		documentId = new IfcIdentifier(attr);
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out attr))
		name = new IfcLabel(attr);
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		description = new IfcText(attr);
	// Elements inside the list are each read against "," or ")", and the loop ends when the
	// element reader reports the list end.
	if(rs.reader.ReadListBegin(RStepOccurrence.Optional, delim)){
		documentReferences = new SetOf_IfcDocumentReference_1_n();
		var listEnd = false;
		// An element that is not an id is skipped rather than added, but still advances the read.
		while(!listEnd)
			if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId attrib_id, ref listEnd))
				documentReferences.Add(attrib_id);
		// After the inner ")" the list itself still needs its trailing delimiter consumed.
		rs.reader.ReadListEnd(delim);
	}
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		purpose = new IfcText(attr);
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		intendedUse = new IfcText(attr);
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		scope = new IfcText(attr);
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		revision = new IfcLabel(attr);
	// The owner may be written either as an entity reference or as a typed value, so both forms
	// are accepted.
	if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out IfcBase val0)){
		documentOwner = new IfcActorSelect(val0); 	}
	// Editors follows the same list pattern as the document references, wrapping each element as
	// an actor select.
	if(rs.reader.ReadListBegin(RStepOccurrence.Optional, delim)){
		editors = new SetOf_IfcActorSelect_1_n();
		var listEnd = false;
		while(!listEnd)
			if(ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase val1, ref listEnd))
				editors.Add(new IfcActorSelect(val1));
		rs.reader.ReadListEnd(delim);
	}
	// These five are plain entity references resolved later through the Get methods.
	ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref creationTime);
	ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref lastRevisionTime);
	ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref electronicFormat);
	ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref validFrom);
	ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref validUntil);
	// Unparseable enum text leaves confidentiality at its default value.
	if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim,
				out var enumString))
		Enum.TryParse(enumString, out confidentiality);

	// Status is the last attribute, so it alone may end at the closing parenthesis.
	if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
	if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim,
				out enumString))
		Enum.TryParse(enumString, out status);
}


} 	////End of auto-generated code

//
// Human edited from here onwards...
//
