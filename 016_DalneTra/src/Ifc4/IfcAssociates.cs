using System;
using DalneTra.Ifc4.Enums;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	// ENTITY IfcRelAssociates
	public class IfcRelAssociates : IfcRelationship
	{
		//=============================================
		//ATTRIBUTES
		private SetOf_IfcDefinitionSelect_1_n relatedObjects; // SET of SELECT
		//=============================================
		//INVERSE ATTRIBUTES

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			// Nesting is raised around the base call so the base prints its attributes but leaves
			// the line open for the attributes printed here.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// The list gets its own first flag so the comma between items is tracked apart from
			// the comma between attributes.
			bool first = true;
			// List of SELECT
			if (DebugListOpen(this.RelatedObjects, ref ds.firstAttrib))
			{
				foreach (IfcDefinitionSelect item in this.RelatedObjects)
				{
					DebugSelect(item, ref first);
				}
				// Closes the list parenthesis that DebugListOpen printed; skipped when that call
				// reports no list to print.
				Console.Write(")");
			}
			// Reached at nesting zero only when this abstract level is printed on its own, so the
			// record is marked as incomplete instead of being closed with a parenthesis.
			if (ds.nesting == 0) { Console.WriteLine(" ... "); }
		}
		public override string TypeString()
		{
			return "IFCRELASSOCIATES";
		}

				//=============================================
		//ATTRIBUTE STRINGS
		// RelatedObjects : SET [1:?] OF IfcDefinitionSelect

		//=============================================
		//ATTRIBUTE ACCESS
		/// <summary>Attribute RelatedObjects : SET [1:?] OF IfcDefinitionSelect</summary>
		public SetOf_IfcDefinitionSelect_1_n RelatedObjects { get { return relatedObjects; } }
		//=============================================
		//INVERSE ATTRIBUTE ACCESS

		//=============================================
		//METHODS

		// Read a line of text and parse its content to our attributes
		public override void ReadStep(IfcReadStruct rs)
		{
			// The parent reads attributes one to four; nesting stays raised during that call so
			// the parent does not expect the closing parenthesis.
			rs.reader.nesting++;
			base.ReadStep(rs);                                              // IfcRoot from IfcRelationship
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			// Attribute 5 is the last one only when this class is the outermost reader; subclasses
			// lower nesting back to zero after their own base call, so here it stays above zero
			// and the list must end with a comma.
			if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
			// The set is required; when the list begin is not found, relatedObjects stays null and
			// later readers still run.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
			{
				relatedObjects = new SetOf_IfcDefinitionSelect_1_n();
				IfcBase n;
				bool end = false;
				while (!end)
				{
					// Each item is optional so empty slots are skipped; the loop ends when the
					// reader sets end on the closing parenthesis of the list.
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out n, ref end))
					{
						relatedObjects.Add(new IfcDefinitionSelect(n));
					}
				}
				// The delimiter after the list decides whether the record closes here or more
				// attributes follow.
				rs.reader.ReadListEnd(delim);
			}
		}
	}
	// ENTITY IfcRelAssociatesApproval
	public class IfcRelAssociatesApproval : IfcRelAssociates
	{
		//=============================================
		//ATTRIBUTES
		private IfcId relatingApproval;   // mandatory, IfcApproval
		//=============================================
		//INVERSE ATTRIBUTES

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			// Raising nesting keeps the base from closing the line, since the relating approval is
			// still to be printed.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(this.relatingApproval, ref ds.firstAttrib);				// Attribute
			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}
		public override string TypeString()
		{
			return "IFCRELASSOCIATESAPPROVAL";
		}

				//=============================================
		//ATTRIBUTE STRINGS
		// RelatingApproval : IfcApproval

		//=============================================
		//ATTRIBUTE ACCESS
		/// <summary>Attribute RelatingApproval : IfcApproval</summary>
		public IfcId RelatingApproval { get { return relatingApproval; } }
		/// <summary>Attribute RelatingApproval : IfcApproval, get IfcEntity Id. NULL, if neither ID, nor NAME/TYPE is specified. NULL if cast fails.</summary>
		public IfcApproval GetRelatingApproval()
		{
			// Resolution goes through the entity database; an id that points to an entity of
			// another type returns null because of the as cast, not an exception.
			if (relatingApproval != null) { return ifcDB.GetEntity(relatingApproval.DbId) as IfcApproval; }
			return null;
		}
		//=============================================
		//INVERSE ATTRIBUTE ACCESS

		//=============================================
		//METHODS

		// Read a line of text and parse its content to our attributes
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);                                              // IfcRoot from IfcRelationship
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
			// Attribute 6 is the final attribute of this entity, so at nesting zero it is read
			// with the delimiter that consumes the closing parenthesis.
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref this.relatingApproval);   // Attribute 6
		}
	}
	// ENTITY IfcRelAssociatesClassification
	public class IfcRelAssociatesClassification : IfcRelAssociates
	{
		//=============================================
		//ATTRIBUTES
		private IfcClassificationSelect relatingClassification;   // mandatory, SELECT
		//=============================================
		//INVERSE ATTRIBUTES

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugSelect(this.relatingClassification, ref ds.firstAttrib);				// Attribute
			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}
		public override string TypeString()
		{
			return "IFCRELASSOCIATESCLASSIFICATION";
		}

				//=============================================
		//ATTRIBUTE STRINGS
		// RelatingClassification : IfcClassificationSelect

		//=============================================
		//ATTRIBUTE ACCESS
		/// <summary>Attribute RelatingClassification : IfcClassificationSelect</summary>
		public IfcClassificationSelect RelatingClassification { get { return relatingClassification; } }
		//=============================================
		//INVERSE ATTRIBUTE ACCESS

		//=============================================
		//METHODS

		// Read a line of text and parse its content to our attributes
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);                                              // IfcRoot from IfcRelationship
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
			IfcBase n;
			// The classification may be an id or a named type; when nothing is read the field
			// stays null.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out n))           // Attribute 6
			{
				this.relatingClassification = new IfcClassificationSelect(n);
			}
		}
	}
	// ENTITY IfcRelAssociatesConstraint
	public class IfcRelAssociatesConstraint : IfcRelAssociates
	{
		//=============================================
		//ATTRIBUTES
		private IfcLabel intent;   // optional
		/// <summary>
		/// Kept as a bare id, so the concrete constraint type is only checked when
		/// GetRelatingConstraint casts it.
		/// </summary>
		private IfcId relatingConstraint;   // mandatory, actually a IfcObjective or IfcMetric
		//=============================================
		//INVERSE ATTRIBUTES

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// Intent is optional and printed before the constraint to keep the attribute order of
			// the record.
			IfcType.DebugType(this.intent, ref ds.firstAttrib);				// Attribute
			DebugIfcId(this.relatingConstraint, ref ds.firstAttrib);				// Attribute
			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}
		public override string TypeString()
		{
			return "IFCRELASSOCIATESCONSTRAINT";
		}

				//=============================================
		//ATTRIBUTE STRINGS
		// Intent     : OPTIONAL IfcLabel

		// RelatingConstraint     : IfcConstraint

		//=============================================
		//ATTRIBUTE ACCESS
		/// <summary>Attribute Intent: OPTIONAL IfcLabel</summary>
		public IfcLabel Intent { get { return intent; } }

		/// <summary>Attribute RelatingConstraint : IfcConstraint</summary>
		public IfcId RelatingConstraint { get { return relatingConstraint; } }

		/// <summary>Attribute RelatingConstraint : IfcConstraint, get IfcEntity Id. NULL, if neither ID, nor NAME/TYPE is specified. NULL if cast fails.</summary>
		public IfcConstraint GetRelatingConstraint()
		{
			// An id whose entity is not an IfcConstraint resolves to null rather than throwing.
			if (relatingConstraint != null) { return ifcDB.GetEntity(relatingConstraint.DbId) as IfcConstraint; }
			return null;
		}
		//=============================================
		//INVERSE ATTRIBUTE ACCESS

		//=============================================
		//METHODS

		// Read a line of text and parse its content to our attributes
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);                                              // IfcRoot from IfcRelationship
			rs.reader.nesting--;

			// Intent is never the last attribute, so it is always read with a plain comma
			// delimiter.
			RStepDelimiter delim = RStepDelimiter.Komma;
			string textLower;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out textLower))   // Attribute 6
			{
				// An omitted intent leaves the field null; only a present value creates a label.
				this.intent = new IfcLabel(textLower);
			}
			// The delimiter switches only after intent, because attribute 7 is the one that closes
			// the record.
			if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref this.relatingConstraint);   // Attribute 7
		}
	}
	// ENTITY IfcRelAssociatesDocument
	public class IfcRelAssociatesDocument : IfcRelAssociates
	{
		//=============================================
		//ATTRIBUTES
		private IfcDocumentSelect relatingDocument;   // mandatory, SELECT
		//=============================================
		//INVERSE ATTRIBUTES

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugSelect(this.relatingDocument, ref ds.firstAttrib);				// Attribute
			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}
		public override string TypeString()
		{
			return "IFCRELASSOCIATESDOCUMENT";
		}

				//=============================================
		//ATTRIBUTE STRINGS
		// RelatingDocument : IfcDocumentSelect

		//=============================================
		//ATTRIBUTE ACCESS
		/// <summary>Attribute RelatingDocument : IfcDocumentSelect</summary>
		public IfcDocumentSelect RelatingDocument { get { return relatingDocument; } }
		//=============================================
		//INVERSE ATTRIBUTE ACCESS

		//=============================================
		//METHODS

		// Read a line of text and parse its content to our attributes
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);                                              // IfcRoot from IfcRelationship
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
			IfcBase n;
			// A document may be an id or a named type; a failed read leaves relatingDocument null.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out n))           // Attribute 6
			{
				this.relatingDocument = new IfcDocumentSelect(n);
			}
		}
	}
	// ENTITY IfcRelAssociatesLibrary
	public class IfcRelAssociatesLibrary : IfcRelAssociates
	{
		//=============================================
		//ATTRIBUTES
		private IfcLibrarySelect relatingLibrary;   // mandatory, SELECT
		//=============================================
		//INVERSE ATTRIBUTES

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugSelect(this.relatingLibrary, ref ds.firstAttrib);				// Attribute
			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}
		public override string TypeString()
		{
			return "IFCRELASSOCIATESLIBRARY";
		}

				//=============================================
		//ATTRIBUTE STRINGS
		// RelatingLibrary : IfcLibrarySelect

		//=============================================
		//ATTRIBUTE ACCESS
		/// <summary>Attribute RelatingLibrary : IfcLibrarySelect</summary>
		public IfcLibrarySelect RelatingLibrary { get { return relatingLibrary; } }
		//=============================================
		//INVERSE ATTRIBUTE ACCESS

		//=============================================
		//METHODS

		// Read a line of text and parse its content to our attributes
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);                                              // IfcRoot from IfcRelationship
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
			IfcBase n;
			// A library reference may be an id or a named type; nothing is stored if the read
			// fails.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out n))           // Attribute 6
			{
				this.relatingLibrary = new IfcLibrarySelect(n);
			}
		}
	}
	// ENTITY IfcRelAssociatesMaterial
	public class IfcRelAssociatesMaterial : IfcRelAssociates
	{
		//=============================================
		//ATTRIBUTES
		private IfcMaterialSelect relatingMaterial;   // mandatory, SELECT
		//=============================================
		//INVERSE ATTRIBUTES

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugSelect(this.relatingMaterial, ref ds.firstAttrib);				// Attribute
			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}
		public override string TypeString()
		{
			return "IFCRELASSOCIATESMATERIAL";
		}

				//=============================================
		//ATTRIBUTE STRINGS
		// RelatingMaterial : IfcMaterialSelect

		//=============================================
		//ATTRIBUTE ACCESS
		/// <summary>Attribute RelatingMaterial : IfcMaterialSelect</summary>
		public IfcMaterialSelect RelatingMaterial { get { return relatingMaterial; } }
		//=============================================
		//INVERSE ATTRIBUTE ACCESS

		//=============================================
		//METHODS

		// Read a line of text and parse its content to our attributes
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);                                              // IfcRoot from IfcRelationship
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
			IfcBase n;
			// A material reference may be an id or a named type; nothing is stored if the read
			// fails.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out n))           // Attribute 6
			{
				this.relatingMaterial = new IfcMaterialSelect(n);
			}
		}
	}
}
