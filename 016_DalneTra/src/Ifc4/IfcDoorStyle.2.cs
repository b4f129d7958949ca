/*
 * Carries a door style's operation and construction enums plus two boolean flags on top of the
 * IfcTypeProduct attributes, and moves them between STEP text, a debug printout and a transfer
 * target. Each of the three methods first runs the base class with a raised nesting counter, so
 * the inherited attributes come first. It then handles these four in a fixed order. Only the
 * outermost call, where nesting is back at zero, closes the printed line or the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    public class IfcDoorStyle : IfcTypeProduct
    {
		IfcDoorStyleOperationEnum operationType;
		public IfcDoorStyleOperationEnum OperationType { get { return operationType; } }
		IfcDoorStyleConstructionEnum constructionType;
		public IfcDoorStyleConstructionEnum ConstructionType { get { return constructionType; } }
		IfcBoolean parameterTakesPrecedence;
		public IfcBoolean ParameterTakesPrecedence { get { return parameterTakesPrecedence; } }
		IfcBoolean sizeable;
		public IfcBoolean Sizeable { get { return sizeable; } }

		#region boilerplate

		/// <summary>
		/// ds.firstAttrib is shared with the base, so the inherited attributes and these four print
		/// as one comma-separated list.
		/// </summary>
		public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
			DebugEnum(operationType.ToString("G"), ref ds.firstAttrib);
			DebugEnum(constructionType.ToString("G"), ref ds.firstAttrib);
			DebugType(parameterTakesPrecedence, ref ds.firstAttrib);
			DebugType(sizeable, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCDOORSTYLE";
        }
        /// <summary>
        /// Each read advances the shared reader, so the four calls must keep the STEP attribute
        /// order. A name that fails to parse makes Enum.TryParse leave the enum at zero, and a
        /// boolean that is not read leaves its field unassigned.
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
				Enum.TryParse(enumAttrib, out operationType);
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out enumAttrib))
				Enum.TryParse(enumAttrib, out constructionType);
			string attrib;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out attrib))
				parameterTakesPrecedence = new IfcBoolean(attrib);
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;              // final comma instead of right paren
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out attrib))
				sizeable = new IfcBoolean(attrib);		}
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
			// Zero counts as not set: it is skipped only when the target asks to ignore unset
			// enums, and is otherwise written by the name ToString("G") gives.
			if (!ts.IgnoreEnumsNotSet() || operationType != 0)
				ts.AddEnum("OperationType", operationType.ToString("G"));
			if (!ts.IgnoreEnumsNotSet() || constructionType != 0)
				ts.AddEnum("ConstructionType", constructionType.ToString("G"));
			TypeTransferData(ts, parameterTakesPrecedence, "ParameterTakesPrecedence");
			TypeTransferData(ts, sizeable, "Sizeable");
			if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

		#endregion boilerplate
	}

}
