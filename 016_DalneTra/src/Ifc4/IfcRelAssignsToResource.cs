using System;
using DalneTra.Ifc4.Enums;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	// ENTITY IfcRelAssignsToResource
	public class IfcRelAssignsToResource : IfcRelAssigns
	{
		//=============================================
		//ATTRIBUTES
		private IfcResourceSelect relatingResource;   // mandatory, SELECT
		//=============================================
		//INVERSE ATTRIBUTES

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			// Raising nesting before the base call tells every ancestor that a subclass will print
			// more attributes, so only this outermost level closes the record line.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugSelect(this.relatingResource, ref ds.firstAttrib);				// Attribute
			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}
		public override string TypeString()
		{
			return "IFCRELASSIGNSTORESOURCE";
		}

				//=============================================
		//ATTRIBUTE STRINGS
		// RelatingResource : IfcResourceSelect

		//=============================================
		//ATTRIBUTE ACCESS
		/// <summary>Attribute RelatingResource : IfcResourceSelect</summary>
		public IfcResourceSelect RelatingResource { get { return relatingResource; } }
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
			// Only the outermost class reads the last attribute, which must also consume the
			// closing parenthesis of the record; inner levels stop at a comma.
			if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
			IfcBase n;
			// The relating resource may be given as an entity id or as a named type, so it is read
			// through the combined reader and wrapped in the select.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out n))           // Attribute 6
			{
				this.relatingResource = new IfcResourceSelect(n);
			}
		}
	}
}
