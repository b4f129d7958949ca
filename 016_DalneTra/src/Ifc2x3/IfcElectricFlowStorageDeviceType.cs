using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;
using System.Linq;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Definition from IAI: 
    /// IfcElectricFlowStorageDeviceType defines a particular type that may be assigned to an electric flow storage device. It refers to and inherits the attributes from IfcFlowStorageDeviceType.
    /// </summary>
	public class IfcElectricFlowStorageDeviceType : IfcFlowStorageDeviceType
	{
		/// <summary>
		/// PredefinedType: The predefined type for the electric flow storage device occurrence.
		/// </summary>
		private IfcElectricFlowStorageDeviceTypeEnum predefinedType;

		/// <summary>
		/// Direct view of all attributes in the entity instance.
		/// Polymorphic implementation in subclasses.
		/// </summary>
		/// <param name="ds">Recursion management structure.</param>
		public override void DoDebug(ref DebugStruct ds)
		{
			// Nesting keeps the base from closing the line before predefinedType is printed.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/// <summary>
		/// Needed to match string provided in STEP file with constant values defined for del DB
		/// </summary>
		/// <returns></returns>
		public override String TypeString()
		{
			return "IFCELECTRICFLOWSTORAGEDEVICETYPE";
		}

		/// <summary>
		/// Predefined type of the electric flow storage device.
		/// </summary>
		public IfcElectricFlowStorageDeviceTypeEnum PredefinedType
		{
			get
			{
				return predefinedType;
			}
		}

		/// <summary>
		/// Populates class instance based on description line in the Part21 file.
		/// </summary>
		/// <param name="rs">Reads the line from the Part21 file using enumuerator like methods.</param>
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// PredefinedType is the last attribute, so it takes the closing parenthesis at the
			// outermost level.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			String str;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out str))
				Enum.TryParse<IfcElectricFlowStorageDeviceTypeEnum>(str, out predefinedType);
		}

		/// <summary>
		/// Passes the attribute values of the instance to the transfer structure.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// Zero counts as unset and is dropped when the transfer ignores unset enums.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				// Attached data and the record end are written only at the outermost level.
				TransferAttached(ts); ts.EntityEnd();
			}
		}

	};
}
