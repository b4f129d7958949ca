using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;
using System.Linq;

namespace DalneTra.Ifc2x3
{
	/// <summary>
	/// Definition from IAI: defines a particular type that may be assigned to duct fittings.
	/// </summary>
	public class IfcDuctFittingType : IfcFlowFittingType
	{

		/// <summary>
		/// PredefinedType
		/// </summary>
		private IfcDuctFittingTypeEnum predefinedType;
		/// <summary>
		/// Direct view of all attributes in the entity instance.
		/// Polymorphic implementation in subclasses.
		/// </summary>
		/// <param name="ds">Recursion management structure.</param>
		public override void DoDebug(ref DebugStruct ds)
		{
			// Nesting is raised so that PredefinedType is still printed inside the same
			// parenthesised line as the base attributes.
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
			return "IFCDUCTFITTINGTYPE";
		}

		/// <summary>
		/// Predefined type of the duct fitting.
		/// </summary>
		public IfcDuctFittingTypeEnum PredefinedType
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
			// PredefinedType is the only attribute added here, so at the top level it ends the
			// line.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			String str;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out str))
				Enum.TryParse<IfcDuctFittingTypeEnum>(str, out predefinedType);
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

			// A value of zero is treated as unset and dropped when the transfer ignores unset
			// enums.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts); ts.EntityEnd();
			}
		}

	};
}
