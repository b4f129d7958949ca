using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;
using System.Linq;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Definition from IAI: 
    /// The IfcElectricDistributionPoint is used to model an electrical distribution point which is used to distribute electric flow to multiple independent local electric distribution points (or boards).
    /// One use case for this entity is the formalization of an electric distribution board which may then be linked to a representation graphic.
    /// URL home http://en.wikipedia.org/wiki/Distribution_board
    /// </summary>
	public class IfcElectricDistributionPoint : IfcFlowController
	{
		/// <summary>
		/// DistributionPointFunction: Classification (by name) according to an electric distribution point functions.
		/// </summary>
		private IfcElectricDistributionPointFunctionEnum distributionPointFunction;

		/// <summary>
		/// UserDefinedFunction: User defined distribution point function. This attribute must exist if attribute DistributionPointFunction is set as USERDEFINED.
		/// </summary>
		private IfcLabel userDefinedFunction;

		/// <summary>
		/// Direct view of all attributes in the entity instance.
		/// Polymorphic implementation in subclasses.
		/// </summary>
		/// <param name="ds">Recursion management structure.</param>
		public override void DoDebug(ref DebugStruct ds)
		{
			// The base prints its attributes first; this level adds the function and the user
			// label, then closes the line.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(distributionPointFunction.ToString("G"), ref ds.firstAttrib);
			DebugType(userDefinedFunction, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/// <summary>
		/// Needed to match string provided in STEP file with constant values defined for del DB
		/// </summary>
		/// <returns></returns>
		public override String TypeString()
		{
			return "IFCELECTRICDISTRIBUTIONPOINT";
		}

		/// <summary>
		/// <a href="http://www.buildingsmart-tech.org/ifc/IFC2x3/TC1/html/ifcelectricaldomain/lexical/ifcelectricdistributionpoint.htm#IfcElectricDistributionPoint-distributionpointfunction" target="_blank">View definition <sup>IfcElectricDistributionPoint.DistributionPointFunction</sup>
		/// </a>
		/// </summary>

		public IfcElectricDistributionPointFunctionEnum DistributionPointFunction
		{
			get
			{
				return distributionPointFunction;
			}
		}

		/// <summary>
		/// <a href="http://www.buildingsmart-tech.org/ifc/IFC2x3/TC1/html/ifcelectricaldomain/lexical/ifcelectricdistributionpoint.htm#IfcElectricDistributionPoint-userdefinedfunction" target="_blank">View definition <sup>IfcElectricDistributionPoint.UserDefinedFunction</sup>
		/// </a>
		/// </summary>

		public IfcLabel UserDefinedFunction
		{
			get
			{
				return userDefinedFunction;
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
			String str;
			// The function enum is never last, so it is always followed by a comma.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out str))
				Enum.TryParse<IfcElectricDistributionPointFunctionEnum>(str, out distributionPointFunction);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			// UserDefinedFunction is optional and ends the line at the outermost level; it is read
			// even when the function is not USERDEFINED.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
				userDefinedFunction = new IfcLabel(str);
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
			// A zero function value is skipped when unset enums are ignored, but the user label is
			// still transferred.
			if (!ts.IgnoreEnumsNotSet() || distributionPointFunction != 0)
				ts.AddEnum("DistributionPointFunction", distributionPointFunction.ToString("G"));
			TypeTransferData(ts, userDefinedFunction, "UserDefinedFunction");
			if (ts.nesting == 0)
			{
				TransferAttached(ts); ts.EntityEnd();
			}
		}
	};
}
