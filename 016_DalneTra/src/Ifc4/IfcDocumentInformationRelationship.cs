/*
 * Reads and exposes a relationship that links one document-information entity to a set of others,
 * with an optional label. The relating document is kept as an id and resolved through ifcDB on
 * request, while the related documents stay as a set of ids. ReadStep reads the base attributes
 * first, with nesting raised, and then its own three in order.
 */
namespace DalneTra.Ifc4 {
	using DalneTra.Step;
	using DalneTra.Core;
	using System;

	public class IfcDocumentInformationRelationship : IfcResourceLevelRelationship { 
		/// <summary>
		/// Stored as an id; GetRelatingDocument looks it up in ifcDB, and the as-cast returns null
		/// when the entity found is of another type.
		/// </summary>
		private IfcId relatingDocument;
		private SetOf_IfcDocumentInformation_1_n relatedDocuments; // is SetOf IfcDocumentInformation
		private IfcLabel relationshipType;
		
		/// <summary>
		/// debug helper, to dump all attributes
		/// </summary>
		public override void DoDebug(ref DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(relatingDocument, ref ds.firstAttrib);
			bool firstItem = true;
			// The set holds ids, so the debug output shows references rather than the documents'
			// contents.
			if(DebugListOpen(RelatedDocuments, ref ds.firstAttrib)) { foreach(IfcId ent in RelatedDocuments) DebugIfcId(ent, ref firstItem); Console.Write(")"); }
			IfcType.DebugType(relationshipType, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		} //end DoDebug
		
		/// <inheritdoc/>
		public override string TypeString() { return "IFCDOCUMENTINFORMATIONRELATIONSHIP"; }

		new public IfcId RelatingDocument { get { return relatingDocument; } }
		/// <summary>
		/// Gets the referenced IfcDocumentInformation.
		/// </summary>
		/// <returns>The referenced IfcDocumentInformation.</returns>
		new public IfcDocumentInformation GetRelatingDocument() { if (relatingDocument != null) return ifcDB.GetEntity(relatingDocument.DbId) as IfcDocumentInformation; return null; }
		new public SetOf_IfcDocumentInformation_1_n RelatedDocuments { get { return relatedDocuments; } }
		new public IfcLabel RelationshipType { get { return relationshipType; } }

		/// <summary>
		/// Reads an ifcDocumentInformationRelationship from the step-file.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingDocument);
			// When no list begins here, relatedDocuments stays null.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter)) {
				relatedDocuments = new SetOf_IfcDocumentInformation_1_n();
				bool findNext = false;
				// The loop runs until the reader sets findNext; an element that returns false is
				// skipped but does not stop the loop.
				while(!findNext) {
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref findNext)) {
						relatedDocuments.Add(id);
					}
				}
				rs.reader.ReadListEnd(delimiter);
			}
			// The label is the last attribute, so it ends with the closing parenthesis only when
			// this is the outermost entity being read.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string eattr)) {
				relationshipType = new IfcLabel(eattr);
			}
		} //end ReadStep
		
	} //end IfcDocumentInformationRelationship

} //end namespace
