/*
 * Holds a window type's construction and operation enums and two boolean flags, read from a STEP
 * record in which all four attributes are required. ReadStep, DoDebug and TransferData each run
 * the base class first with the nesting counter raised. Each then handles these four attributes in
 * schema order. Only the outermost call closes the record or ends the entity.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3;
    using DalneTra.Ifc2x3.Enums;
    // ENTITY IfcWindowStyle

    public class IfcWindowStyle : IfcTypeProduct
    {

        private IfcWindowStyleConstructionEnum constructionType;
        private IfcWindowStyleOperationEnum operationType;
        private IfcBoolean parameterTakesPrecedence;
        private IfcBoolean sizeable;


        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;


            DebugEnum(constructionType.ToString("G"), ref ds.firstAttrib);
            DebugEnum(operationType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(parameterTakesPrecedence, ref ds.firstAttrib);
            IfcType.DebugType(sizeable, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCWINDOWSTYLE";
        }

        public IfcWindowStyleConstructionEnum ConstructionType { get { return constructionType; } }

        public IfcWindowStyleOperationEnum OperationType { get { return operationType; } }

        public IfcBoolean ParameterTakesPrecedence { get { return parameterTakesPrecedence; } }

        public IfcBoolean Sizeable { get { return sizeable; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++; base.ReadStep(rs); rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string ret;

            // Both enums are required. A value that fails to parse leaves the field at the enum's
            // default (zero) value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out ret)) Enum.TryParse(ret, out constructionType);
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out ret)) Enum.TryParse(ret, out operationType);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out ret)) parameterTakesPrecedence = new IfcBoolean(ret);
            // sizeable is the last attribute, so at top level it is the only one read with
            // KommaParen.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out ret)) sizeable = new IfcBoolean(ret);


        }

        public override void TransferData(IfcTransfer ts)
        {
            // EntityBegin is called only at top level; if it returns false, nothing is written for
            // this entity.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
            ts.nesting++; base.TransferData(ts); ts.nesting--;

            // A NOTDEFINED enum is skipped only when the transfer ignores unset enums; any other
            // value is always added by name.
            if (!ts.IgnoreEnumsNotSet() || constructionType != IfcWindowStyleConstructionEnum.NOTDEFINED) ts.AddEnum("ConstructionType", constructionType.ToString("G"));
            if (!ts.IgnoreEnumsNotSet() || operationType != IfcWindowStyleOperationEnum.NOTDEFINED) ts.AddEnum("OperationType", operationType.ToString("G"));
            TypeTransferData(ts, parameterTakesPrecedence, "ParameterTakesPrecedence");
            TypeTransferData(ts, sizeable, "Sizeable");

            // Attached data is added and the entity is ended only once, by the outermost call,
            // after the base and own attributes.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }
}
