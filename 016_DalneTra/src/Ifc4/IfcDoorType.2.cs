/*
 * Adds a door type's predefined type, operation type, a precedence flag and a user-defined
 * operation label to the IfcBuildingElementType attributes. ReadStep, DoDebug and TransferData
 * each let the base class handle the inherited attributes at a raised nesting level, then deal
 * with these four in the same order. Only the outermost call ends the printed line or the
 * transferred entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    public class IfcDoorType : IfcBuildingElementType
    {
		IfcDoorTypeEnum predefinedType;
		public IfcDoorTypeEnum PredefinedType { get { return predefinedType; } }
		IfcDoorTypeOperationEnum operationType;
		public IfcDoorTypeOperationEnum OperationType { get { return operationType; } }
		IfcBoolean parameterTakesPrecedence;
		public IfcBoolean ParameterTakesPrecedence { get { return parameterTakesPrecedence; } }
		IfcLabel userDefinedOperationType;
		public IfcLabel UserDefinedOperationType { get { return userDefinedOperationType; } }

		#region boilerplate

		public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			DebugEnum(operationType.ToString("G"), ref ds.firstAttrib);
			DebugType(parameterTakesPrecedence, ref ds.firstAttrib);
			DebugType(userDefinedOperationType, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCDOORTYPE";
        }
        /// <summary>
        /// The two enums are Required while the flag and the label are Optional, so an omitted flag
        /// or label just leaves that field unassigned.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // Read remaining attributes:
            RStepDelimiter d = RStepDelimiter.Komma;
			string enumAttrib;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out enumAttrib))
				Enum.TryParse(enumAttrib, out predefinedType);
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out enumAttrib))
				Enum.TryParse(enumAttrib, out operationType);
			string attrib;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out attrib))
				parameterTakesPrecedence = new IfcBoolean(attrib);
			// For example, reading an IfcDoorType on its own gives nesting 0 here, so the label
			// takes KommaParen. A subclass that calls this method as its base reaches this point
			// at nesting 1 and keeps Komma.
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;              // final comma instead of right paren
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out attrib))
				userDefinedOperationType = new IfcLabel(attrib);		}
        public override void TransferData(IfcTransfer ts)
        {
            // When EntityBegin refuses the entity at top level, nothing of it is written, not even
            // the base attributes.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (!ts.IgnoreEnumsNotSet() || operationType != 0)
				ts.AddEnum("OperationType", operationType.ToString("G"));
			TypeTransferData(ts, parameterTakesPrecedence, "ParameterTakesPrecedence");
			TypeTransferData(ts, userDefinedOperationType, "UserDefinedOperationType");
			if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

		#endregion boilerplate
	}

}
