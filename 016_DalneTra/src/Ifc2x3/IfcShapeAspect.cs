/*
 * Groups a list of shape-model references with a name, a description, a logical flag and a
 * reference to the product definition shape it belongs to. Unlike most of its neighbours, its
 * ReadStep reads every attribute itself without calling the base reader. DoDebug still prints the
 * base output first. GetPartOfProductDefinitionShape resolves the parent id through the entity
 * database only when asked.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	[IfcPersistentClass(typeof(IfcShapeAspect), "DalneTra.Ifc2x3.IfcShapeAspect")]
	public class IfcShapeAspect : IfcEntity 
	{
		private ListOf_IfcShapeModel_1_n	shapeRepresentations;
		private IfcLabel	name;
		private IfcText	description;
		private IfcLogical	productDefinitional;
		private IfcId	partOfProductDefinitionShape;
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			bool first = true;
			if (DebugListOpen(shapeRepresentations, ref ds.firstAttrib ))
			{
				foreach (IfcId t in shapeRepresentations) DebugIfcId(t,   ref first);
				Console.Write(")");
			}
			IfcType.DebugType(name, ref ds.firstAttrib);
			IfcType.DebugType(description, ref ds.firstAttrib);
			IfcType.DebugType(productDefinitional, ref ds.firstAttrib);
			DebugIfcId(partOfProductDefinitionShape,  ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		public override string TypeString() { return "IFCSHAPEASPECT"; }
		public ListOf_IfcShapeModel_1_n ShapeRepresentations { get { return shapeRepresentations; } }
		public IfcLabel Name { get { return name; } }
		public IfcText Description { get { return description; } }
		public IfcLogical ProductDefinitional { get { return productDefinitional; } }
		public IfcId PartOfProductDefinitionShape { get { return partOfProductDefinitionShape; } }
        // Returns null if this is not a persistent object
        public IfcProductDefinitionShape GetPartOfProductDefinitionShape()
        {
            // A null id gives null. Otherwise the entity with that DbId is cast with as, so an
            // entity of another type also gives null.
            if (partOfProductDefinitionShape != null) return ifcDB.GetEntity(partOfProductDefinitionShape.DbId) as IfcProductDefinitionShape;
            return null;
        }
		/// <summary>
		/// There is no base call and no nesting change, so reading starts at this type's first
		/// attribute. The delimiter switch before the last attribute depends only on the nesting
		/// level set by callers.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string theString;
			// Attribute ShapeRepresentations
			if(rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				// The list is created only when ReadListBegin succeeds. Items are collected until
				// the reader sets eol, and any item ReadIfcId does not return is skipped.
				shapeRepresentations = new ListOf_IfcShapeModel_1_n();
				bool eol = false;
				while(!eol)
				{
					IfcId inst;
					if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen,  out inst, ref eol))
						shapeRepresentations.Add(inst);
				}
				rs.reader.ReadListEnd(delimiter);
			}
			// Attribute	Name
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,  out theString)) 
			{
				name = new IfcLabel(theString);
			} 
			// Attribute	Description
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,  out theString)) 
			{
				description = new IfcText(theString);
			} 
			// Attribute	ProductDefinitional
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter,  out theString)) 
			{
				// Unlike Name and Description, ProductDefinitional is required, and its raw text
				// is handed to IfcLogical.
				productDefinitional = new IfcLogical(theString);
			} 
			// PartOfProductDefinitionShape is last, so only the outermost call accepts the closing
			// parenthesis.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// Attribute PartOfProductDefinitionShape
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref partOfProductDefinitionShape);
		} //ReadStep()
	} // IfcShapeAspect
} // Ifc2x3
