/*
 * Groups a list of shape model references with a name, a description, a product-definitional
 * logical and a required reference to the owning product definition shape. ReadStep reads these
 * directly from the reader with no base call, list first. DoDebug prints them after the base
 * output, and GetPartOfProductDefinitionShape resolves the last reference through ifcDB.
 */
namespace DalneTra.Ifc2x3
{
	using System;

	using DalneTra.Core;
	using DalneTra.Ifc2x3;
	using DalneTra.Ifc2x3.Enums;
	using DalneTra.Step;

	public class IfcShapeAspect : IfcEntity
	{
		// ShapeRepresentations
		private ListOf_IfcShapeModel_1_n shapeRepresentations;

		// Name
		private IfcLabel name;

		// Description
		private IfcText description;

		// ProductDefinitional
		private IfcLogical productDefinitional;

		// PartOfProductDefinitionShape
		private IfcId partOfProductDefinitionShape;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			// The list gets its own separator flag, while ds.firstAttrib treats the whole list as
			// one attribute.
			Boolean commaFirst = true;
			if (DebugListOpen(this.ShapeRepresentations, ref ds.firstAttrib))
			{
				foreach (IfcId id in this.ShapeRepresentations)
				{
					DebugIfcId(id, ref commaFirst);
				}
				// This closes only the list's parenthesis; the scalar attributes printed next
				// continue on ds.firstAttrib.
				Console.Write(")");
			}
			IfcType.DebugType(this.name, ref ds.firstAttrib);
			IfcType.DebugType(this.description, ref ds.firstAttrib);
			IfcType.DebugType(this.productDefinitional, ref ds.firstAttrib);
			DebugIfcId(this.partOfProductDefinitionShape, ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSHAPEASPECT";
		}

		public ListOf_IfcShapeModel_1_n ShapeRepresentations
		{
			get { return this.shapeRepresentations; }
		}

		public IfcLabel Name
		{
			get { return this.name; }
		}

		public IfcText Description
		{
			get { return this.description; }
		}

		public IfcLogical ProductDefinitional
		{
			get { return this.productDefinitional; }
		}

		public IfcId PartOfProductDefinitionShape
		{
			get { return this.partOfProductDefinitionShape; }
		}
		/// <summary>
		/// Get denotation holding the reference.
		/// </summary>
		/// <returns>IfcProductDefinitionShape denotation object with defining type IfcProductDefinitionShape, or null, if not existing</returns>
		public IfcProductDefinitionShape GetPartOfProductDefinitionShape()
		{
			IfcProductDefinitionShape t = null;
			if (partOfProductDefinitionShape != null)
			{
				// An id whose entity is missing or is not an IfcProductDefinitionShape yields
				// null, the same as an unset reference.
				t = ifcDB.GetEntity(this.partOfProductDefinitionShape.DbId) as IfcProductDefinitionShape;
			}
			return t;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter ending = RStepDelimiter.Komma;
			String attrib;
			// The list is the first attribute and never the last, so it ends with Komma. Its
			// object exists only if a list opens. Elements are gathered until ReadIfcId sets done.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, ending))
			{
				this.shapeRepresentations = new ListOf_IfcShapeModel_1_n();

				Boolean done = false;
				while (!done)
				{
					IfcId id;
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref done))
					{
						this.shapeRepresentations.Add(id);
					}
				}
				rs.reader.ReadListEnd(ending);
			}

			// Name and Description are optional and stay unassigned when absent;
			// ProductDefinitional is required.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ending, out attrib))
            {
                this.name = new IfcLabel(attrib);
            }

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ending, out attrib))
            {
                this.description = new IfcText(attrib);
            }

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, ending, out attrib))
            {
                this.productDefinitional = new IfcLogical(attrib);
            }

			// The owning shape reference is the last attribute, so at nesting 0 it is read with
			// KommaParen to reach the record's end.
			if (rs.reader.nesting == 0)
            {
                ending = RStepDelimiter.KommaParen;
            }

            ReadNextIfcId(rs, RStepOccurrence.Required, ending, ref this.partOfProductDefinitionShape);
		}
	}

}
