using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	// <summary>
	//   <para>
	//     The IfcColumnType defines commonly shared information for occurrences of a column.
	//   </para>
	//   <para>
	//     NOTE    Such information may include common attribute settings and/or material and profile definitions.
	//   </para>
	//   <para>
	//     HISTORY: Entity in IFC2x2, PredefinedType added in IFC2x3.
	//   </para>
	// </summary>
	public class IfcColumnType : IfcBuiltElementType
	{
		#region private members

		private IfcColumnTypeEnum predefinedType;

		#endregion


		#region debug output

		/***************************************************************************************************
		* Debug output
		****************************************************************************************************/
		public override void DoDebug(ref DebugStruct ds)
		{
			// Raising nesting keeps the parent output open so that PredefinedType can be appended.
			ds.nesting++;

			base.DoDebug(ref ds);         // optional call of Parent

			ds.nesting--;

			// PredefinedType
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

			// Finish with ")" after the last Enum was given
			if(ds.nesting == 0)
				Console.WriteLine(")");
		}

		#endregion


		#region properties

		/***************************************************************************************************
		* All properties
		****************************************************************************************************/
		public override string TypeString()
		{
			return "IFCCOLUMNTYPE";
		}


		// Attribute
		public IfcColumnTypeEnum PredefinedType
		{
			get { return predefinedType; } 
		}


		#endregion


		#region Read Step file

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			// Parent attributes precede PredefinedType in the record and are read first.
			base.ReadStep(rs);         // optional call of Parent

			rs.reader.nesting--;

			// get delimiter depending on nesting and schema
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if(rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;

			// PredefinedType of Enum
			if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string sPreadefinedType))
				Enum.TryParse(sPreadefinedType, out predefinedType);
		}

		#endregion


		#region Transfer Data

		// TF Transfer data to the transfer structure ts
		public override void TransferData(IfcTransfer ts)
		{
			// write the start tag for nesting == 0
			if(ts.nesting == 0)
				if(ts.EntityBegin(TypeString()) == false)
					return;

			ts.nesting++;

			// data
			base.TransferData(ts);        // Basis class of Ifc4

			ts.nesting--;

			// PredefinedType of Enum
			if(ts.IgnoreEnumsNotSet()==false || predefinedType != IfcColumnTypeEnum.NOTDEFINED)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			// write the close tag for nesting == 0
			if(ts.nesting == 0)
			{
				// Only the top-level call attaches property sets and closes the entity.
				TransferAttached(ts);        // optional, if additional PropertySets are created

				ts.EntityEnd();
			}
		}

		#endregion


		#region constructor

		/***************************************************************************************************
		* Constructor
		****************************************************************************************************/
		public IfcColumnType()
		{
		}

		#endregion
	}
}
