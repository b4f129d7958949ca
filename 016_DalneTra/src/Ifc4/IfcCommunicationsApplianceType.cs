using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	// <summary>
	//   <para>
	//     The IfcCommunicationsApplianceType defines commonly shared information for occurrences of communications
	//     appliances.
	//   </para>
	//   <para>
	//     NOTE    Such information may include predefined types.
	//   </para>
	//   <para>
	//     HISTORY: Entity in IFC2x2, PredefinedType added in IFC2x3
	//   </para>
	// </summary>
	public class IfcCommunicationsApplianceType : IfcFlowTerminalType
	{
		#region private members

		private IfcCommunicationsApplianceTypeEnum predefinedType; 

		#endregion


		#region debug output

		/***************************************************************************************************
		* Debug output
		****************************************************************************************************/
		public override void DoDebug(ref DebugStruct ds)
		{
			// Raising nesting lets this class add PredefinedType after the parent output.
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
			return "IFCCOMMUNICATIONSAPPLIANCETYPE";
		}


		// Attribute
		public IfcCommunicationsApplianceTypeEnum PredefinedType
		{
			get { return predefinedType; } 
		}


		#endregion


		#region Read Step file

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			// Parent attributes are read first because they come first in the record.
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
			if(ts.IgnoreEnumsNotSet()==false || predefinedType != IfcCommunicationsApplianceTypeEnum.NOTDEFINED)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			// write the close tag for nesting == 0
			if(ts.nesting == 0)
			{
				// Top-level only: attach property sets, then close the entity.
				TransferAttached(ts);        // optional, if additional PropertySets are created

				ts.EntityEnd();
			}
		}

		#endregion


		#region constructor

		/***************************************************************************************************
		* Constructor
		****************************************************************************************************/
		public IfcCommunicationsApplianceType()
		{
		}

		#endregion
	}
}
