using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	// <summary>
	//   <para>
	//     This entity defines a colour for a rendering of a presentation geometry.
	//   </para>
	//   <para>
	//     HISTORY: New entity in IFC4.
	//   </para>
	// </summary>
	public class IfcColourSpecification : IfcPresentationItem
	{
		#region private members

		private IfcLabel name;

		#endregion


		#region debug output

		/***************************************************************************************************
		* Debug output
		****************************************************************************************************/
		override public void DoDebug(ref DebugStruct ds)
		{
			// Raising nesting keeps the parent from ending the debug line before Name is printed.
			ds.nesting++;

			base.DoDebug(ref ds);         // optional call of Parent

			ds.nesting--;

			// name
			DebugType(name, ref ds.firstAttrib);

			// Only the outermost call ends the line; here it prints " ... " instead of ")".
			if(ds.nesting == 0)
				Console.WriteLine(" ... ");
		}

		#endregion


		#region properties

		/***************************************************************************************************
		* All properties
		****************************************************************************************************/
		public override string TypeString()
		{
			return "IFCCOLOURSPECIFICATION";
		}


		// Attribute
		public IfcLabel Name
		{
			get { return name; }
		}


		#endregion


		#region Read Step file

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			base.ReadStep(rs);         // optional call of Parent

			rs.reader.nesting--;

			// get delimiter depending on nesting and schema
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// Name is the last attribute of this class, so at the top level it may end with the
			// closing parenthesis.
			if(rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;

			// IfcLabel
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string sName))
				name = new IfcLabel(sName);
		}

		#endregion


		#region constructor

		/***************************************************************************************************
		* Constructor
		****************************************************************************************************/
		public IfcColourSpecification()
		{
		}

		#endregion
	}
}
