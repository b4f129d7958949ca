using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	// <summary>
	//   <para>
	//     EXPRESS specification:
	//   </para>
	//   <code>
	//     ENTITY IfcCommunicationsAppliance
	//       SUBTYPE OF (IfcFlowTerminal);
	//         PredefinedType : OPTIONAL IfcCommunicationsApplianceTypeEnum;
	//     END_ENTITY;
	//   </code>
	//   <para>
	//     HISTORY: Entity in IFC2x2, PredefinedType added in IFC2x3
	//   </para>
	// </summary>
	public class IfcCommunicationsAppliance : IfcFlowTerminal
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
			// Nesting is raised so the parent leaves the debug line open for PredefinedType.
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
			return "IFCCOMMUNICATIONSAPPLIANCE";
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

			// Parent attributes come first in the record and are read with a plain comma
			// delimiter.
			base.ReadStep(rs);         // optional call of Parent

			rs.reader.nesting--;

			// get delimiter depending on nesting and schema
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// PredefinedType is the final attribute, so at top level it closes the record.
			if(rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;

			// PredefinedType of Enum
			if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string sPreadefinedType))
				Enum.TryParse(sPreadefinedType, out predefinedType);
		}

		#endregion


		#region Transfer Data

		//TF Transfer data to the transfer structure ts
		public override void TransferData(IfcTransfer ts)
		{
			// write the start tag for nesting == 0
			if(ts.nesting == 0)
				if(ts.EntityBegin(TypeString()) == false)
					return;

			// Raised nesting keeps the base classes from opening their own entity.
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
				// Extra property sets are attached only at the outermost level, before EntityEnd.
				TransferAttached(ts);        // optional, if additional PropertySets are created

				ts.EntityEnd();
			}
		}

		#endregion


		#region constructor

		// C Constructor
		public IfcCommunicationsAppliance()
		{
		}

		#endregion
	}
}
