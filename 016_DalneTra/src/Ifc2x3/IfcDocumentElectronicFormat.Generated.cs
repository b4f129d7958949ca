using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;


namespace DalneTra.Ifc2x3;

////<summary>
///Definition from IFC2x3: <para>
/// </para><para>
/// Defines an electronic format of a document as externally maintained information resource.
/// Examples include ASCII format, Microsoft Word, AutoCAD format, Adobe PDF, etc.
/// </para><summary>
public class IfcDocumentElectronicFormat : IfcEntity {

	private IfcLabel fileExtension;

	////<summary>
	///Definition from IFC specification: definition is lengthy
	///
	///Code of file type with regard to the operating system. 
	///Examples include DOC, BMP, DOT, XLS, DXF, etc.
	///
	///NOTE: Allows for manual classification scheme.
	///</summary>
	private IfcLabel mimeContentType;

	////<summary>
	///Definition from IFC:
	///
	///Describes and identifies which application format the generated file has. 
	///Examples include MS, ASCII, RTF, Word, BNP, JPG, etc.
	///
	///NOTE: Proper MIME Types are defined on http://www.isi.edu/in-notes/iana/assignments/media-types/application/index e.g. http://www.isi.edu/in-notes/iana/assignments/media-types/application/msword
	///</summary>
	private IfcLabel mimeSubtype;

///<summary>
///Returns entity type name string
///</summary>
public override string TypeString(){ 	return "IFCDOCUMENTELECTRONICFORMAT"; 	}



///<summary>
///Returns attribute FileExtension
///</summary>
public IfcLabel FileExtension{ 	get{ 	return fileExtension;	} 	}


/// <summary>
/// This type has no base attributes to print, so the nesting bump only keeps the pattern shared
/// with derived types.
/// </summary>
public override void DoDebug(ref IfcEntity.DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;

	IfcType.DebugType(fileExtension, ref ds.firstAttrib);
	IfcType.DebugType(mimeContentType, ref ds.firstAttrib);
	IfcType.DebugType(mimeSubtype, ref ds.firstAttrib);
	if(ds.nesting == 0) Console.WriteLine(")");
}



///<summary>
///Returns attribute MimeContentType
///</summary>
public IfcLabel MimeContentType{ 	get{ 	return mimeContentType;	} 	}



///<summary>
///Returns attribute MimeSubtype
///</summary>
public IfcLabel MimeSubtype{ 	get{ 	return mimeSubtype;	} 	}


/// <summary>
/// With no inherited attributes, reading starts at the first attribute; the first two always end at
/// a comma.
/// </summary>
public override void ReadStep(IfcReadStruct rs) {
	var delim = RStepDelimiter.Komma;
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var attr))
		fileExtension = new IfcLabel(attr);
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		mimeContentType = new IfcLabel(attr);

	// Only the last attribute can end at the closing parenthesis, and only when this record is not
	// read as part of a subtype.
	if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		mimeSubtype = new IfcLabel(attr);
}


} 	////End of auto-generated code

//
// Human edited from here onwards...
//
