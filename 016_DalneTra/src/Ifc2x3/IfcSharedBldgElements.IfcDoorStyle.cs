/*
 * Reads, prints and transfers a door style: two required enums for operation and construction
 * type, and two required booleans. ReadStep, DoDebug and TransferData each run the base
 * type-product handling first with nesting raised, then these attributes in declared order. As a
 * result, the STEP record and the transferred entity are opened and closed only at nesting zero.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
namespace DalneTra.Ifc2x3
{
  public class IfcDoorStyle : IfcTypeProduct
  {
    // 1.OperationType : IfcDoorStyleOperationEnum;
    //OperationType;
    //: IfcDoorStyleOperationEnum;
	private DalneTra.Ifc2x3.Enums.IfcDoorStyleOperationEnum operationType;
	// 2.ConstructionType : IfcDoorStyleConstructionEnum;
    //ConstructionType;
    //: IfcDoorStyleConstructionEnum;
	private DalneTra.Ifc2x3.Enums.IfcDoorStyleConstructionEnum constructionType;
	// 3.ParameterTakesPrecedence : IfcBoolean;
    //ParameterTakesPrecedence;
    //: IfcBoolean;
	private IfcBoolean parameterTakesPrecedence;
	// 4.Sizeable : IfcBoolean;
    //Sizeable;
    //: IfcBoolean;
	private IfcBoolean sizeable;
	public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
	{
		// Raised so the base omits the closing parenthesis, which the outermost DoDebug writes
		// once after the last attribute.
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		 // 1. OperationType : IfcDoorStyleOperationEnum
		DebugEnum(operationType.ToString("G"), ref ds.firstAttrib);
		// 2. ConstructionType : IfcDoorStyleConstructionEnum
		DebugEnum(constructionType.ToString("G"), ref ds.firstAttrib);
		// 3. ParameterTakesPrecedence : IfcBoolean
		IfcType.DebugType(parameterTakesPrecedence, ref ds.firstAttrib);
		// 4. Sizeable : IfcBoolean
		IfcType.DebugType(sizeable, ref ds.firstAttrib);
		if (ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}
    public override string TypeString() { return "IFCDOORSTYLE"; }
    // 1. OperationType , IfcDoorStyleOperationEnum
    public DalneTra.Ifc2x3.Enums.IfcDoorStyleOperationEnum OperationType { get { return operationType; } }
    // 2. ConstructionType , IfcDoorStyleConstructionEnum
    public DalneTra.Ifc2x3.Enums.IfcDoorStyleConstructionEnum ConstructionType { get { return constructionType; } }
    // 3. ParameterTakesPrecedence , IfcBoolean
    public IfcBoolean ParameterTakesPrecedence { get { return parameterTakesPrecedence; } }
    // 4. Sizeable , IfcBoolean
    public IfcBoolean Sizeable { get { return sizeable; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			// Raised so the base reads its final attribute with a comma, since four more
			// attributes follow.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// An unparsable enum token sets the field to the enum's default value through
			// Enum.TryParse, while a value the reader does not return leaves the field untouched.
			string attrib;
			// 1. OperationType : IfcDoorStyleOperationEnum
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib))
				Enum.TryParse(attrib, out operationType);
			// 2. ConstructionType : IfcDoorStyleConstructionEnum
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib))
				Enum.TryParse(attrib, out constructionType);
			// 3. ParameterTakesPrecedence : IfcBoolean
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
				parameterTakesPrecedence = new IfcBoolean(attrib);
			// Sizeable is last, so only at top level does its delimiter switch to one that accepts
			// the closing parenthesis.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			// 4. Sizeable : IfcBoolean
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
				sizeable = new IfcBoolean(attrib);
		}
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
			{
				// A declined entity is skipped whole, base attributes included.
				if (!ts.EntityBegin(TypeString()))
					return;
			}
			ts.nesting++;
			base.TransferData(ts);
			// After the base returns, enums are added unless IgnoreEnumsNotSet is on and the value
			// is not_set; with the option off, even not_set is written as its name.
			ts.nesting--;
			// 1. OperationType : IfcDoorStyleOperationEnum
			if (ts.IgnoreEnumsNotSet() == false || operationType != DalneTra.Ifc2x3.Enums.IfcDoorStyleOperationEnum.not_set)
				ts.AddEnum("OperationType", operationType.ToString("G"));
			// 2. ConstructionType : IfcDoorStyleConstructionEnum
			if (ts.IgnoreEnumsNotSet() == false || constructionType != DalneTra.Ifc2x3.Enums.IfcDoorStyleConstructionEnum.not_set)
				ts.AddEnum("ConstructionType", constructionType.ToString("G"));
			// 3. ParameterTakesPrecedence : IfcBoolean
			TypeTransferData(ts, parameterTakesPrecedence, "ParameterTakesPrecedence");
			// 4. Sizeable : IfcBoolean
			TypeTransferData(ts, sizeable, "Sizeable");
			if (ts.nesting == 0)
			{
				// Attached data goes out before EntityEnd closes the entity, once, at the
				// outermost level.
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
  }
}
