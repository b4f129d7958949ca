/*
 * Holds the attributes of a document-information entity taken from a STEP record, exposes them as
 * read-only properties and prints them for debugging. ReadStep lets the base class consume the
 * inherited attributes first, then reads the seventeen own attributes by position, in the order
 * the fields are declared. DoDebug prints the base attributes and then the own ones in that same
 * order. Because the reader is positional, any change to the read order shifts every later
 * attribute.
 */
namespace DalneTra.Ifc4 {
	using DalneTra.Step;
	using DalneTra.Core;
	using DalneTra.Ifc4.Enums;
	using System;

	public class IfcDocumentInformation : IfcExternalInformation { 
		private IfcIdentifier identification;
		private IfcLabel name;
		private IfcText description;
		private IfcURIReference location;
		private IfcText purpose;
		private IfcText intendedUse;
		private IfcText scope;
		private IfcLabel revision;
		private IfcActorSelect documentOwner;
		/// <summary>
		/// Stays null unless the record has a list in this position; it is created fresh on each
		/// read.
		/// </summary>
		private SetOf_IfcActorSelect_1_n editors; // is SetOf IfcActorSelect
		private IfcDateTime creationTime;
		private IfcDateTime lastRevisionTime;
		private IfcIdentifier electronicFormat;
		private IfcDate validFrom;
		private IfcDate validUntil;
		/// <summary>
		/// Enum fields keep the value 0 when the attribute is absent, and Enum.TryParse also writes
		/// 0 when the text does not match a member.
		/// </summary>
		private IfcDocumentConfidentialityEnum confidentiality;
		private IfcDocumentStatusEnum status;
		
		/// <summary>
		/// debug helper, to dump all attributes
		/// </summary>
		public override void DoDebug(ref DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(identification, ref ds.firstAttrib);
			IfcType.DebugType(name, ref ds.firstAttrib);
			IfcType.DebugType(description, ref ds.firstAttrib);
			IfcType.DebugType(location, ref ds.firstAttrib);
			IfcType.DebugType(purpose, ref ds.firstAttrib);
			IfcType.DebugType(intendedUse, ref ds.firstAttrib);
			IfcType.DebugType(scope, ref ds.firstAttrib);
			IfcType.DebugType(revision, ref ds.firstAttrib);
			DebugSelect(documentOwner, ref ds.firstAttrib);
			// The editors list keeps its own first-item flag, so separators restart at the list's
			// first element instead of following on from the attribute sequence.
			bool firstItem = true;
			if(DebugListOpen(Editors, ref ds.firstAttrib)) { foreach(IfcActorSelect ent in Editors) DebugSelect(ent, ref firstItem); Console.Write(")"); }
			IfcType.DebugType(creationTime, ref ds.firstAttrib);
			IfcType.DebugType(lastRevisionTime, ref ds.firstAttrib);
			IfcType.DebugType(electronicFormat, ref ds.firstAttrib);
			IfcType.DebugType(validFrom, ref ds.firstAttrib);
			IfcType.DebugType(validUntil, ref ds.firstAttrib);
			DebugEnum(confidentiality.ToString(), ref ds.firstAttrib);
			DebugEnum(status.ToString(), ref ds.firstAttrib);
			// Only the outermost call ends the line; subclasses raise nesting before calling here,
			// so the closing parenthesis is written once per entity.
			if (ds.nesting == 0) Console.WriteLine(")");
		} //end DoDebug
		
		/// <inheritdoc/>
		public override string TypeString() { return "IFCDOCUMENTINFORMATION"; }

		new public IfcIdentifier Identification { get { return identification; } }
		new public IfcLabel Name { get { return name; } }
		new public IfcText Description { get { return description; } }
		new public IfcURIReference Location { get { return location; } }
		new public IfcText Purpose { get { return purpose; } }
		new public IfcText IntendedUse { get { return intendedUse; } }
		new public IfcText Scope { get { return scope; } }
		new public IfcLabel Revision { get { return revision; } }
		new public IfcActorSelect DocumentOwner { get { return documentOwner; } }
		new public SetOf_IfcActorSelect_1_n Editors { get { return editors; } }
		new public IfcDateTime CreationTime { get { return creationTime; } }
		new public IfcDateTime LastRevisionTime { get { return lastRevisionTime; } }
		new public IfcIdentifier ElectronicFormat { get { return electronicFormat; } }
		new public IfcDate ValidFrom { get { return validFrom; } }
		new public IfcDate ValidUntil { get { return validUntil; } }
		new public IfcDocumentConfidentialityEnum Confidentiality { get {return confidentiality; } }
		new public IfcDocumentStatusEnum Status { get {return status; } }

		public override void ReadStep(IfcReadStruct rs) {
			// Nesting is raised while the base class reads, so the base's last attribute ends with
			// a plain comma: more attributes follow.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// When ReadNextAttrib returns false the field is left as it was, which is null for a
			// fresh instance.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string eattr)) {
				identification = new IfcIdentifier(eattr);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out eattr)) {
				name = new IfcLabel(eattr);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out eattr)) {
				description = new IfcText(eattr);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out eattr)) {
				location = new IfcURIReference(eattr);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out eattr)) {
				purpose = new IfcText(eattr);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out eattr)) {
				intendedUse = new IfcText(eattr);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out eattr)) {
				scope = new IfcText(eattr);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out eattr)) {
				revision = new IfcLabel(eattr);
			}
			// The owner may be an entity reference or a named type; the result is wrapped as an
			// actor select in either case.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase selection)) {
				documentOwner = new IfcActorSelect(selection);
			}
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter)) {
				editors = new SetOf_IfcActorSelect_1_n();
				bool findNext = false;
				// Each element is read with KommaParen, so it may end with a comma or with the
				// list's closing parenthesis; the loop ends only once the reader sets findNext,
				// and elements that return false are skipped.
				while(!findNext) {
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase editor, ref findNext)) {
						editors.Add( new IfcActorSelect(editor) );
					}
				}
				// Consumes the delimiter after the list so the next attribute starts cleanly.
				rs.reader.ReadListEnd(delimiter);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out eattr)) {
				creationTime = new IfcDateTime(eattr);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out eattr)) {
				lastRevisionTime = new IfcDateTime(eattr);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out eattr)) {
				electronicFormat = new IfcIdentifier(eattr);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out eattr)) {
				validFrom = new IfcDate(eattr);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out eattr)) {
				validUntil = new IfcDate(eattr);
			}
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string ev)) {
				Enum.TryParse<IfcDocumentConfidentialityEnum>(ev, out confidentiality);
			}
			// Only the outermost record ends with the closing parenthesis; for example, a subclass
			// reading at nesting 1 keeps Komma here because its own attributes follow status.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out ev)) {
				Enum.TryParse<IfcDocumentStatusEnum>(ev, out status);
			}
		} //end ReadStep
		
	} //end IfcDocumentInformation

} //end namespace
