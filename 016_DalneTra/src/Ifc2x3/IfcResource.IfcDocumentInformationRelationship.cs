/*
 * Reads and prints a relationship linking one relating document to a set of related documents,
 * both kept as IfcId references. ReadStep fills the fields in declared order, DoDebug prints them
 * after the base entity output, and GetRelatingDocument resolves the stored reference through
 * ifcDB.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
namespace DalneTra.Ifc2x3
{
  public class IfcDocumentInformationRelationship : IfcEntity
  {
    // 1.RelatingDocument : IfcDocumentInformation;
    //RelatingDocument;
    //: IfcDocumentInformation;
	private IfcId relatingDocument;
	// 2.RelatedDocuments : SET [1:?] OF IfcDocumentInformation;
    //RelatedDocuments;
    //: SET [1:?] OF IfcDocumentInformation;
	private SetOf_IfcDocumentInformation_1_n relatedDocuments;
	// 3.RelationshipType : OPTIONAL IfcLabel;
    //RelationshipType;
    //: OPTIONAL IfcLabel;
	private IfcLabel relationshipType;
	public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
	{
		// Nesting is raised around the base call so that only the outermost DoDebug writes the
		// closing parenthesis and line break.
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		 // 1. RelatingDocument : IfcDocumentInformation
		DebugIfcId(relatingDocument, ref ds.firstAttrib);
		// 2. RelatedDocuments : SET IfcDocumentInformation
		bool first = true;
		// The flag first restarts the element separators for this list, and the parentheses are
		// written only if DebugListOpen opens the list.
		if (DebugListOpen(RelatedDocuments, ref ds.firstAttrib))
		{
			foreach (IfcId include in RelatedDocuments)
			{
				DebugIfcId(include, ref first);
			}
			Console.Write(")");
		}
		// 3. RelationshipType : IfcLabel
		IfcType.DebugType(relationshipType, ref ds.firstAttrib);
		if (ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}
    public override string TypeString() { return "IFCDOCUMENTINFORMATIONRELATIONSHIP"; }
    // 1. RelatingDocument , IfcDocumentInformation
    public IfcId RelatingDocument { get { return relatingDocument; } }
		/// <summary>
		/// Null when nothing was read, or when the id resolves to an entity that is not an
		/// IfcDocumentInformation.
		/// </summary>
		public IfcDocumentInformation GetRelatingDocument()
		{
			if (relatingDocument != null)
				return ifcDB.GetEntity(relatingDocument.DbId) as IfcDocumentInformation;
			return null;
		}
    // 2. RelatedDocuments , SET IfcDocumentInformation
    public SetOf_IfcDocumentInformation_1_n RelatedDocuments { get { return relatedDocuments; } }
    // 3. RelationshipType , IfcLabel
    public IfcLabel RelationshipType { get { return relationshipType; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string attrib;
			// 1. RelatingDocument : IfcDocumentInformation
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingDocument);
			// 2. RelatedDocuments : SET [1:?] OF IfcDocumentInformation
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				relatedDocuments = new SetOf_IfcDocumentInformation_1_n();
				bool readEnd = false;
				// Elements may end in a comma or a closing parenthesis, so the loop runs until
				// ReadIfcId sets readEnd, and only ids that were read are added.
				while (!readEnd)
				{
					IfcId ifcIdObj;
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen,
							out ifcIdObj, ref readEnd))
					{
						relatedDocuments.Add(ifcIdObj);
					}
				}
				rs.reader.ReadListEnd(delimiter);
			}
			// RelationshipType is last, so at nesting zero it must end at the closing parenthesis
			// instead of a comma.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			// 3. RelationshipType : OPTIONAL IfcLabel
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
				relationshipType = new IfcLabel(attrib);
		}
  }
}
