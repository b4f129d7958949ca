namespace DalneTra.Ifc4 {
	using DalneTra.Step;
	using DalneTra.Core;
	using System;

	/// <summary>
	/// Holds the document only as an id; GetReferencedDocument resolves it through ifcDB.
	/// </summary>
	public class IfcDocumentReference : IfcExternalReference { 
		private IfcText description;
		private IfcId referencedDocument;
		
		/// <summary>
		/// debug helper, to dump all attributes
		/// </summary>
		public override void DoDebug(ref DebugStruct ds) {
			// Nesting is raised so the base does not close the debug line before this class's
			// attributes are printed.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(description, ref ds.firstAttrib);
			DebugIfcId(referencedDocument, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		} //end DoDebug
		
		/// <inheritdoc/>
		public override string TypeString() { return "IFCDOCUMENTREFERENCE"; }

		new public IfcText Description { get { return description; } }
		new public IfcId ReferencedDocument { get { return referencedDocument; } }
		/// <summary>
		/// Gets the referenced IfcDocumentInformation.
		/// </summary>
		/// <returns>The referenced IfcDocumentInformation.</returns>
		new public IfcDocumentInformation GetReferencedDocument() { if (referencedDocument != null) return ifcDB.GetEntity(referencedDocument.DbId) as IfcDocumentInformation; return null; }

		/// <summary>
		/// Reads an ifcDocumentReference from the step-file.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// Description is never last, so it always ends on a plain comma.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string eattr)) {
				description = new IfcText(eattr);
			}
			// ReferencedDocument is last, so only it ends with comma-and-parenthesis at the
			// outermost level.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// Optional; when absent, referencedDocument stays null and GetReferencedDocument
			// returns null.
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref referencedDocument);
		} //end ReadStep
		
	} //end IfcDocumentReference

} //end namespace
