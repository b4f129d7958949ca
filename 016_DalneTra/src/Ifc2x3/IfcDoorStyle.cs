using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;
using System.Linq;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Definition from IAI: A specific pre-defined type of doors.
	/// It is used for a parametric door, with all the common parameter listed.
	/// NOTE: Since Ifc4 deprecated in favor of IfcDoorType
    /// </summary>
	public class IfcDoorStyle : IfcTypeProduct
	{
		/// <summary>
		/// OperationType
		/// </summary>
		private IfcDoorStyleOperationEnum operationType;

		/// <summary>
		/// ConstructionType
		/// </summary>
		private IfcDoorStyleConstructionEnum constructionType;

		/// <summary>
		/// ParameterTakesPrecedence
		/// </summary>
		private IfcBoolean parameterTakesPrecedence;

		/// <summary>
		/// Sizeable
		/// </summary>
		private IfcBoolean sizeable;

		/// <summary>
		/// Direct view of all attributes in the entity instance.
		/// Polymorphic implementation in subclasses.
		/// </summary>
		/// <param name="ds">Recursion management structure.</param>
		public override void DoDebug(ref DebugStruct ds)
		{
			// Raising nesting around the base call keeps the base from printing the closing
			// parenthesis, so this entity's own attributes follow inside the same parenthesised
			// line.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// "G" prints the enum member name, which is the same form used in the exchange file.
			DebugEnum(operationType.ToString("G"), ref ds.firstAttrib);
			DebugEnum(constructionType.ToString("G"), ref ds.firstAttrib);
			DebugType(parameterTakesPrecedence, ref ds.firstAttrib);
			DebugType(sizeable, ref ds.firstAttrib);
			// Only the outermost class in the inheritance chain closes the line.
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/// <summary>
		/// Needed to match string provided in STEP file with constant values defined for del DB
		/// </summary>
		/// <returns></returns>
		public override String TypeString()
		{
			return "IFCDOORSTYLE";
		}

		/// <summary>
		/// <a href="http://www.buildingsmart-tech.org/ifc/IFC2x3/TC1/html/ifcproductextension/lexical/ifcdoorstyle.htm#IfcDoorStyle-operationtype" target="_blank">View definition <sup>IfcDoorStyle.OperationType </sup>
		/// </a>
		/// </summary>

		public IfcDoorStyleOperationEnum OperationType
		{
			get
			{
				return operationType;
			}
		}

		/// <summary>
		/// <a href="http://www.buildingsmart-tech.org/ifc/IFC2x3/TC1/html/ifcproductextension/lexical/ifcdoorstyle.htm#IfcDoorStyle-constructiontype" target="_blank">View definition <sup>IfcDoorStyle.ConstructionType </sup>
		/// </a>
		/// </summary>

		public IfcDoorStyleConstructionEnum ConstructionType
		{
			get
			{
				return constructionType;
			}
		}

		/// <summary>
		/// <a href="http://www.buildingsmart-tech.org/ifc/IFC2x3/TC1/html/ifcproductextension/lexical/ifcdoorstyle.htm#IfcDoorStyle-parametertakesprecedence" target="_blank">View definition <sup>IfcDoorStyle.ParameterTakesPrecedence </sup>
		/// </a>
		/// </summary>

		public IfcBoolean ParameterTakesPrecedence
		{
			get
			{
				return parameterTakesPrecedence;
			}
		}

		/// <summary>
		/// <a href="http://www.buildingsmart-tech.org/ifc/IFC2x3/TC1/html/ifcproductextension/lexical/ifcdoorstyle.htm#IfcDoorStyle-sizeable" target="_blank">View definition <sup>IfcDoorStyle.Sizeable </sup>
		/// </a>
		/// </summary>

		public IfcBoolean Sizeable
		{
			get
			{
				return sizeable;
			}
		}

		/// <summary>
		/// Populates class instance based on description line in the Part21 file.
		/// </summary>
		/// <param name="rs">Reads the line from the Part21 file using enumuerator like methods.</param>
		public override void ReadStep(IfcReadStruct rs)
		{
			// Nesting stays above zero while the base class reads, so the base uses a plain comma
			// and leaves the closing parenthesis to be consumed here.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			String str;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out str))
				Enum.TryParse<IfcDoorStyleOperationEnum>(str, out operationType);
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out str))
				Enum.TryParse<IfcDoorStyleConstructionEnum>(str, out constructionType);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out str))
				parameterTakesPrecedence = new IfcBoolean(str);
			// Sizeable is the last attribute of the entity, so at the outermost level it is
			// followed by the closing parenthesis instead of a comma.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out str))
				sizeable = new IfcBoolean(str);
		}

		/// <summary>
		/// Passes the attribute values of the instance to the transfer structure.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{
			// A top-level transfer opens the entity record first, and skips the whole entity if
			// the transfer declines it.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// An enum equal to zero counts as not set and is dropped when the transfer asks to
			// ignore unset enums.
			if (!ts.IgnoreEnumsNotSet() || operationType != 0)
				ts.AddEnum("OperationType", operationType.ToString("G"));
			if (!ts.IgnoreEnumsNotSet() || constructionType != 0)
				ts.AddEnum("ConstructionType", constructionType.ToString("G"));
			TypeTransferData(ts, parameterTakesPrecedence, "ParameterTakesPrecedence");
			TypeTransferData(ts, sizeable, "Sizeable");
			if (ts.nesting == 0)
			{
				// Attached data and the closing of the record happen once, from the outermost
				// class only.
				TransferAttached(ts); ts.EntityEnd();
			}
		}
	};
}
