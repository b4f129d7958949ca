using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	// <summary>
	//   <para>
	//     The IfcCompressor represents the actual motor that drives a flow compressor that acts to increase the
	//     pressure to a gas.
	//   </para>
	//   <para>
	//     NOTE    The compressor motor may also be the source for additional heat input to the air or gas stream itself,
	//     which is not recorded with this subtype, but by a feature.
	//   </para>
	//   <para>
	//     HISTORY: New entity in IFC2x.
	//   </para>
	// </summary>
	public class IfcCompressor : IfcFlowMovingDevice
	{
		#region private members

		private IfcCompressorTypeEnum predefinedType;

		#endregion


		#region debug output

		/***************************************************************************************************
		* Debug output
		****************************************************************************************************/
		public override void DoDebug(ref DebugStruct ds)
		{
			// Raising nesting keeps the parent output open so PredefinedType can be added.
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
			return "IFCCOMPRESSOR";
		}


		// Attribute
		public IfcCompressorTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}


		#endregion


		#region Read Step file

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			// Parent attributes come first in the record and are read first.
			base.ReadStep(rs);         // optional call of Parent

			rs.reader.nesting--;

			// get delimiter depending on nesting and schema
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// PredefinedType is last, so at top level it ends with the closing parenthesis.
			if(rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;

			// PredefinedType of Enum
			if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string sPreadefinedType))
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

			// Raised nesting keeps the base classes from beginning their own entity.
			ts.nesting++;

			// data
			base.TransferData(ts);        // Basis class of Ifc4

			ts.nesting--;

			// PredefinedType of Enum
			if(ts.IgnoreEnumsNotSet()==false || predefinedType != IfcCompressorTypeEnum.NOTDEFINED)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			// write the close tag for nesting == 0
			if(ts.nesting == 0)
			{
				// Property sets are attached only by the top-level call, before the entity is
				// closed.
				TransferAttached(ts);        // optional, if additional PropertySets are created

				ts.EntityEnd();
			}
		}

		#endregion


		#region constructor

		/***************************************************************************************************
		* Constructor
		****************************************************************************************************/
		public IfcCompressor()
		{
		}

		#endregion
	}
}
