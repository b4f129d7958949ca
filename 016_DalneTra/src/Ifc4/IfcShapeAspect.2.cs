/*
 * Holds an IFCSHAPEASPECT record: a list of shape-model ids, a label, a text, a logical and a
 * select. ReadStep fills these from the STEP reader and read-only properties expose them. DoDebug
 * prints them after the base attributes, in the same order ReadStep consumes them. ReadStep does
 * not call base.ReadStep, so every attribute of the record is read here, starting with the list.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcShapeAspect : IfcEntity
	{
		ListOf_IfcShapeModel_1_n shapeRepresentations;
		IfcLabel name;
		IfcText description;
		IfcLogical productDefinitional;
		IfcProductRepresentationSelect partOfProductDefinitionShape;

		public override void DoDebug(ref DebugStruct ds)
		{
			// Raising nesting around the base call keeps the base from ending the line. The final
			// ')' below is written only by the outermost DoDebug.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			bool firstItem = true;

			// Each id is printed with a local firstItem flag, kept apart from the attribute flag.
			// The list's own ')' is written after the loop.
			if (DebugListOpen(ShapeRepresentations, ref ds.firstAttrib))
			{
				foreach (IfcId item in ShapeRepresentations)
				{
					DebugIfcId(item, ref firstItem);
				}

				Console.Write(")");
			}

			IfcType.DebugType(name, ref ds.firstAttrib);
			IfcType.DebugType(description, ref ds.firstAttrib);
			IfcType.DebugType(productDefinitional, ref ds.firstAttrib);
			DebugSelect(partOfProductDefinitionShape, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCSHAPEASPECT";
		}

		public ListOf_IfcShapeModel_1_n ShapeRepresentations
		{
			get { return shapeRepresentations; }
		}

		public IfcLabel Name
		{
			get { return name; }
		}

		public IfcText Description
		{
			get { return description; }
		}

		public IfcLogical ProductDefinitional
		{
			get { return productDefinitional; }
		}

		public IfcProductRepresentationSelect PartOfProductDefinitionShape
		{
			get { return partOfProductDefinitionShape; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter deli = RStepDelimiter.Komma;

			// The shape list is required. Ids are read with KommaParen until ReadIfcId sets ready,
			// and only ids it reports as read are added. Once the list begins, the field is a
			// list, possibly empty; if it never begins, the field stays unset.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, deli))
			{
				shapeRepresentations = new ListOf_IfcShapeModel_1_n();

				bool ready = false;
				while (!ready)
				{
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId a, ref ready))
					{
						shapeRepresentations.Add(a);
					}
				}

				rs.reader.ReadListEnd(deli);
			}

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string b))
			{
				name = new IfcLabel(b);
			}

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string c))
			{
				description = new IfcText(c);
			}

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, deli, out string d))
			{
				productDefinitional = new IfcLogical(d);
			}

			// Only the outermost reader switches the delimiter, so the final select takes
			// KommaParen just when this record is read on its own.
			if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;

			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, deli, out IfcBase ib))
			{
				partOfProductDefinitionShape = new IfcProductRepresentationSelect(ib);
			}

		}

	}
}
