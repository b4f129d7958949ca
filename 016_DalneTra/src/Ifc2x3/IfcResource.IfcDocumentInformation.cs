using System;
using DalneTra.Core;
using DalneTra.Step;
namespace DalneTra.Ifc2x3
{
  /// <summary>
  /// One record of the document information read from a STEP file. Links to other entities are held
  /// as IfcId values and resolved through ifcDB only when a Get method is called, so a link can
  /// name an entity that is read later in the file.
  /// </summary>
  public class IfcDocumentInformation : IfcEntity
  {
    // 1.DocumentId : IfcIdentifier;
    //DocumentId;
    //: IfcIdentifier;
	private IfcIdentifier documentId;
	// 2.Name : IfcLabel;
    //Name;
    //: IfcLabel;
	private IfcLabel name;
	// 3.Description : OPTIONAL IfcText;
    //Description;
    //: OPTIONAL IfcText;
	private IfcText description;
	// 4.DocumentReferences : SET [1:?] OF IfcDocumentReference;
    //DocumentReferences;
    //: SET [1:?] OF IfcDocumentReference;
	private SetOf_IfcDocumentReference_1_n documentReferences;
	// 5.Purpose : OPTIONAL IfcText;
    //Purpose;
    //: OPTIONAL IfcText;
	private IfcText purpose;
	// 6.IntendedUse : OPTIONAL IfcText;
    //IntendedUse;
    //: OPTIONAL IfcText;
	private IfcText intendedUse;
	// 7.Scope : OPTIONAL IfcText;
    //Scope;
    //: OPTIONAL IfcText;
	private IfcText scope;
	// 8.Revision : OPTIONAL IfcLabel;
    //Revision;
    //: OPTIONAL IfcLabel;
	private IfcLabel revision;
	// 9.DocumentOwner : OPTIONAL IfcActorSelect;
    //DocumentOwner;
    //: OPTIONAL IfcActorSelect;
	private IfcActorSelect documentOwner;
	// 10.Editors : OPTIONAL SET [1:?] OF IfcActorSelect;
    //Editors;
    //: OPTIONAL SET [1:?] OF IfcActorSelect;
	private SetOf_IfcActorSelect_1_n editors;
	// 11.CreationTime : OPTIONAL IfcDateAndTime;
    //CreationTime;
    //: OPTIONAL IfcDateAndTime;
	private IfcId creationTime;
	// 12.LastRevisionTime : OPTIONAL IfcDateAndTime;
    //LastRevisionTime;
    //: OPTIONAL IfcDateAndTime;
	private IfcId lastRevisionTime;
	// 13.ElectronicFormat : OPTIONAL IfcDocumentElectronicFormat;
    //ElectronicFormat;
    //: OPTIONAL IfcDocumentElectronicFormat;
	private IfcId electronicFormat;
	// 14.ValidFrom : OPTIONAL IfcCalendarDate;
    //ValidFrom;
    //: OPTIONAL IfcCalendarDate;
	private IfcId validFrom;
	// 15.ValidUntil : OPTIONAL IfcCalendarDate;
    //ValidUntil;
    //: OPTIONAL IfcCalendarDate;
	private IfcId validUntil;
	// 16.Confidentiality : OPTIONAL IfcDocumentConfidentialityEnum;
    //Confidentiality;
    //: OPTIONAL IfcDocumentConfidentialityEnum;
	private DalneTra.Ifc2x3.Enums.IfcDocumentConfidentialityEnum confidentiality;
	// 17.Status : OPTIONAL IfcDocumentStatusEnum;
    //Status;
    //: OPTIONAL IfcDocumentStatusEnum;
	private DalneTra.Ifc2x3.Enums.IfcDocumentStatusEnum status;
	/// <summary>
	/// Prints this record in STEP form to the console. The base attributes come first because a
	/// STEP record lists inherited attributes before its own.
	/// </summary>
	public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
	{
		// The nesting level is raised around the base call so the base does not print the closing
		// parenthesis. Only the outermost level closes the record.
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		 // 1. DocumentId : IfcIdentifier
		IfcType.DebugType(documentId, ref ds.firstAttrib);
		// 2. Name : IfcLabel
		IfcType.DebugType(name, ref ds.firstAttrib);
		// 3. Description : IfcText
		IfcType.DebugType(description, ref ds.firstAttrib);
		// 4. DocumentReferences : SET IfcDocumentReference
		bool first = true;
		// DebugListOpen returns false when the set is absent, and nothing is printed for it then.
		// When it returns true it has opened the list, and the ")" below closes it.
		if (DebugListOpen(DocumentReferences, ref ds.firstAttrib))
		{
			// The separate first flag puts commas between the members of the list, while
			// ds.firstAttrib puts commas between the attributes.
			foreach (IfcId include in DocumentReferences)
			{
				DebugIfcId(include, ref first);
			}
			Console.Write(")");
		}
		// 5. Purpose : IfcText
		IfcType.DebugType(purpose, ref ds.firstAttrib);
		// 6. IntendedUse : IfcText
		IfcType.DebugType(intendedUse, ref ds.firstAttrib);
		// 7. Scope : IfcText
		IfcType.DebugType(scope, ref ds.firstAttrib);
		// 8. Revision : IfcLabel
		IfcType.DebugType(revision, ref ds.firstAttrib);
		// 9. DocumentOwner : IfcActorSelect
		DebugSelect(documentOwner, ref ds.firstAttrib);
		// 10. Editors : SET IfcActorSelect
		first = true;
		// The editors set is optional and stays null when the file gives $, so it is printed only
		// when present.
		if (DebugListOpen(Editors, ref ds.firstAttrib))
		{
			foreach (IfcActorSelect include in Editors)
			{
				DebugSelect(include, ref first);
			}
			Console.Write(")");
		}
		// 11. CreationTime : IfcDateAndTime
		DebugIfcId(creationTime, ref ds.firstAttrib);
		// 12. LastRevisionTime : IfcDateAndTime
		DebugIfcId(lastRevisionTime, ref ds.firstAttrib);
		// 13. ElectronicFormat : IfcDocumentElectronicFormat
		DebugIfcId(electronicFormat, ref ds.firstAttrib);
		// 14. ValidFrom : IfcCalendarDate
		DebugIfcId(validFrom, ref ds.firstAttrib);
		// 15. ValidUntil : IfcCalendarDate
		DebugIfcId(validUntil, ref ds.firstAttrib);
		// 16. Confidentiality : IfcDocumentConfidentialityEnum
		DebugEnum(confidentiality.ToString("G"), ref ds.firstAttrib);
		// 17. Status : IfcDocumentStatusEnum
		DebugEnum(status.ToString("G"), ref ds.firstAttrib);
		// Only the outermost call closes the record, since subclasses call this method with
		// nesting raised.
		if (ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}
    public override string TypeString() { return "IFCDOCUMENTINFORMATION"; }
    // 1. DocumentId , IfcIdentifier
    public IfcIdentifier DocumentId { get { return documentId; } }
    // 2. Name , IfcLabel
    public IfcLabel Name { get { return name; } }
    // 3. Description , IfcText
    public IfcText Description { get { return description; } }
    // 4. DocumentReferences , SET IfcDocumentReference
    public SetOf_IfcDocumentReference_1_n DocumentReferences { get { return documentReferences; } }
    // 5. Purpose , IfcText
    public IfcText Purpose { get { return purpose; } }
    // 6. IntendedUse , IfcText
    public IfcText IntendedUse { get { return intendedUse; } }
    // 7. Scope , IfcText
    public IfcText Scope { get { return scope; } }
    // 8. Revision , IfcLabel
    public IfcLabel Revision { get { return revision; } }
    // 9. DocumentOwner , IfcActorSelect
    public IfcActorSelect DocumentOwner { get { return documentOwner; } }
    // 10. Editors , SET IfcActorSelect
    public SetOf_IfcActorSelect_1_n Editors { get { return editors; } }
    // 11. CreationTime , IfcDateAndTime
    public IfcId CreationTime { get { return creationTime; } }
		/// <summary>
		/// Returns null when the attribute was absent, and also when the entity found under that id
		/// is not an IfcDateAndTime.
		/// </summary>
		public IfcDateAndTime GetCreationTime()
		{
			if (creationTime != null)
				return ifcDB.GetEntity(creationTime.DbId) as IfcDateAndTime;
			return null;
		}
    // 12. LastRevisionTime , IfcDateAndTime
    public IfcId LastRevisionTime { get { return lastRevisionTime; } }
		public IfcDateAndTime GetLastRevisionTime()
		{
			if (lastRevisionTime != null)
				return ifcDB.GetEntity(lastRevisionTime.DbId) as IfcDateAndTime;
			return null;
		}
    // 13. ElectronicFormat , IfcDocumentElectronicFormat
    public IfcId ElectronicFormat { get { return electronicFormat; } }
		public IfcDocumentElectronicFormat GetElectronicFormat()
		{
			if (electronicFormat != null)
				return ifcDB.GetEntity(electronicFormat.DbId) as IfcDocumentElectronicFormat;
			return null;
		}
    // 14. ValidFrom , IfcCalendarDate
    public IfcId ValidFrom { get { return validFrom; } }
		public IfcCalendarDate GetValidFrom()
		{
			if (validFrom != null)
				return ifcDB.GetEntity(validFrom.DbId) as IfcCalendarDate;
			return null;
		}
    // 15. ValidUntil , IfcCalendarDate
    public IfcId ValidUntil { get { return validUntil; } }
		public IfcCalendarDate GetValidUntil()
		{
			if (validUntil != null)
				return ifcDB.GetEntity(validUntil.DbId) as IfcCalendarDate;
			return null;
		}
    // 16. Confidentiality , IfcDocumentConfidentialityEnum
    public DalneTra.Ifc2x3.Enums.IfcDocumentConfidentialityEnum Confidentiality { get { return confidentiality; } }
    // 17. Status , IfcDocumentStatusEnum
    public DalneTra.Ifc2x3.Enums.IfcDocumentStatusEnum Status { get { return status; } }
		/// <summary>
		/// Reads the attributes in STEP order. Every attribute is read with a comma delimiter
		/// except the last, which at the outermost level ends with the record's closing
		/// parenthesis.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string attrib;
			// 1. DocumentId : IfcIdentifier
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
				documentId = new IfcIdentifier(attrib);
			// 2. Name : IfcLabel
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
				name = new IfcLabel(attrib);
			// 3. Description : OPTIONAL IfcText
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				description = new IfcText(attrib);
			// 4. DocumentReferences : SET [1:?] OF IfcDocumentReference
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
			{
				// The set is created only when a list is present. An absent list leaves the field
				// null, not empty.
				documentReferences = new SetOf_IfcDocumentReference_1_n();
				bool readEnd = false;
				while (!readEnd)
				{
					IfcId ifcIdObj;
					// Each member may be followed by a comma or by the closing parenthesis.
					// readEnd is set once the closing parenthesis has been seen, and that ends the
					// loop.
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen,
							out ifcIdObj, ref readEnd))
					{
						documentReferences.Add(ifcIdObj);
					}
				}
				// Consumes the comma that follows the list. It reuses the attribute delimiter,
				// because a list is never the last attribute here.
				rs.reader.ReadListEnd(delimiter);
			}
			// 5. Purpose : OPTIONAL IfcText
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				purpose = new IfcText(attrib);
			// 6. IntendedUse : OPTIONAL IfcText
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				intendedUse = new IfcText(attrib);
			// 7. Scope : OPTIONAL IfcText
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				scope = new IfcText(attrib);
			// 8. Revision : OPTIONAL IfcLabel
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				revision = new IfcLabel(attrib);
			// 9. DocumentOwner : OPTIONAL IfcActorSelect
			IfcBase actor;
			// The select may be given either as a reference (#n) or as a typed value, so both
			// forms are accepted.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out actor))
				documentOwner = new IfcActorSelect(actor);
			// 10. Editors : OPTIONAL SET [1:?] OF IfcActorSelect
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
			{
				editors = new SetOf_IfcActorSelect_1_n();
				bool readEnd = false;
				while (!readEnd)
				{
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen,
						out actor, ref readEnd))
					{
						editors.Add(new IfcActorSelect(actor));
					}
				}
				rs.reader.ReadListEnd(delimiter);
			}
			// 11. CreationTime : OPTIONAL IfcDateAndTime
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref creationTime);
			// 12. LastRevisionTime : OPTIONAL IfcDateAndTime
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref lastRevisionTime);
			// 13. ElectronicFormat : OPTIONAL IfcDocumentElectronicFormat
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref electronicFormat);
			// 14. ValidFrom : OPTIONAL IfcCalendarDate
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref validFrom);
			// 15. ValidUntil : OPTIONAL IfcCalendarDate
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref validUntil);
			// 16. Confidentiality : OPTIONAL IfcDocumentConfidentialityEnum
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out attrib))
				Enum.TryParse(attrib, out confidentiality);
			// The last attribute ends the record with ")" only when this class is not being read
			// as the base of a subclass. With nesting above zero, more attributes still follow,
			// separated by a comma.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			// 17. Status : OPTIONAL IfcDocumentStatusEnum
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out attrib))
				Enum.TryParse(attrib, out status);
		}
  }
}
