/*
 * Classification system with six single attributes and an optional list of identifier tokens.
 * Reading and debug output branch on the schema: under IFC4 they hand off to ReadStep4 or
 * DoDebug4, otherwise they run the body here. Both read paths use the same order: inherited
 * attributes first with nesting raised, then the single attributes in field order, and the token
 * list last.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public partial class IfcClassification : IfcExternalInformation
	{
		private IfcLabel source;
		private IfcLabel edition;
		private IfcDate editionDate;
		private IfcLabel name;
		private IfcText description;
		private IfcURIReference specification;
		/// <summary>
		/// Stays null when the list is absent from the file; it is only created once ReadListBegin
		/// succeeds.
		/// </summary>
		private ListOf_IfcIdentifier_1_n referenceTokens; // OPTIONAL

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			// Under IFC4, DoDebug4 does all the printing and this body is skipped.
			if (ds.IsIfcSchema4()) { DoDebug4(ref ds); return; }
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(source, ref ds.firstAttrib);
			IfcType.DebugType(edition, ref ds.firstAttrib);
			IfcType.DebugType(editionDate, ref ds.firstAttrib);
			IfcType.DebugType(name, ref ds.firstAttrib);
			IfcType.DebugType(description, ref ds.firstAttrib);
			IfcType.DebugType(specification, ref ds.firstAttrib);
			// A separate flag lets list items track their own separators, independent of the
			// entity's firstAttrib flag.
			bool first = true;
			if (IfcEntity.DebugListOpen(ReferenceTokens, ref ds.firstAttrib))
			{
				foreach (var item in ReferenceTokens)
				{
					IfcType.DebugType(item, ref first);
				}
				// Closes the token list opened by DebugListOpen; items are only printed when that
				// call returns true.
				Console.Write(")");
			}
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCCLASSIFICATION"; }

		public IfcLabel Source { get { return source; } }
		public IfcLabel Edition { get { return edition; } }
		public IfcDate EditionDate { get { return editionDate; } }
		public IfcLabel Name { get { return name; } }
		public IfcText Description { get { return description; } }
		public IfcURIReference Specification { get { return specification; } }
		public ListOf_IfcIdentifier_1_n ReferenceTokens { get { return referenceTokens; } }

		/// <summary>
		/// IFC4 read path. It calls base.ReadStep, which is IfcExternalInformation's method, so it
		/// does not loop back into the override below.
		/// </summary>
		public void ReadStep4(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string val))
			{
				source = new IfcLabel(val);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
			{
				edition = new IfcLabel(val);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
			{
				editionDate = new IfcDate(val);
			}
			// Name is the only single attribute read as required.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out val))
			{
				name = new IfcLabel(val);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
			{
				description = new IfcText(val);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
			{
				specification = new IfcURIReference(val);
			}
			// The token list is the last attribute, so only here, and only at nesting zero, does
			// the delimiter become KommaParen.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
			{
				referenceTokens = new ListOf_IfcIdentifier_1_n();
				bool last = false;
				while (!last)
				{
					// Each token is read with KommaParen, and ReadAttrib sets last on the final
					// element, which ends the loop. For example, a list of two tokens yields two
					// IfcIdentifier entries. A false result skips adding that element.
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out val, ref last))
					{
						referenceTokens.Add(new IfcIdentifier(val));
					}
				}
				// Consumes the end of the list using the attribute delimiter chosen above.
				rs.reader.ReadListEnd(delimiter);
			}
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			// IFC4 input goes to ReadStep4; other schemas fall through to the same attribute
			// sequence here.
			if (rs.reader.IsIfcSchema4()) { ReadStep4(rs); return; }
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string val))
			{
				source = new IfcLabel(val);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
			{
				edition = new IfcLabel(val);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
			{
				editionDate = new IfcDate(val);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out val))
			{
				name = new IfcLabel(val);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
			{
				description = new IfcText(val);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
			{
				specification = new IfcURIReference(val);
			}
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
			{
				referenceTokens = new ListOf_IfcIdentifier_1_n();
				bool last = false;
				while (!last)
				{
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out val, ref last))
					{
						referenceTokens.Add(new IfcIdentifier(val));
					}
				}
				rs.reader.ReadListEnd(delimiter);
			}
		}
	} // class IfcClassification
} // namespace DalneTra.Ifc4
