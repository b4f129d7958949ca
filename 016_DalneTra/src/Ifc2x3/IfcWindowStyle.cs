/*
 * Holds the four window-style attributes that follow those of IfcTypeProduct: it reads them from a
 * STEP record, prints them for debugging and passes them to an IfcTransfer. ReadStep, DoDebug and
 * TransferData each run their base version with a nesting counter raised by one. The base class
 * then handles only its own attributes and leaves the record delimiter, the closing output and the
 * entity framing to the outermost class. Afterwards this class handles its own four attributes in
 * schema order.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcWindowStyle : IfcTypeProduct
    {
        private IfcWindowStyleConstructionEnum constructionType;
        private IfcWindowStyleOperationEnum operationType;
        private IfcBoolean parameterTakesPrecedence;
        private IfcBoolean sizeable;
        /// <summary>
        /// The closing parenthesis is printed only when this is the outermost class being debugged.
        /// A subtype calling in raises ds.nesting first and prints its own.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(constructionType.ToString("G"), ref ds.firstAttrib);
            IfcEntity.DebugEnum(operationType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(parameterTakesPrecedence, ref ds.firstAttrib);
            IfcType.DebugType(sizeable, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        public override string TypeString()
        {
            return "IFCWINDOWSTYLE";
        }
        public IfcWindowStyleConstructionEnum ConstructionType =>
            constructionType;
        public IfcWindowStyleOperationEnum OperationType =>
            operationType;
        public IfcBoolean ParameterTakesPrecedence =>
            parameterTakesPrecedence;
        public IfcBoolean Sizeable =>
            sizeable;
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = RStepDelimiter.Komma;
            string next;

            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out next))
            {
                // An unrecognised name makes TryParse set the field to the enum's default value
                // instead of throwing.
                Enum.TryParse(next, out constructionType);
            }
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out next))
            {
                Enum.TryParse(next, out operationType);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out next))
            {
                parameterTakesPrecedence = new IfcBoolean(next);
            }
            // Only at nesting 0 is Sizeable the record's last attribute, so it is read up to the
            // comma-and-parenthesis delimiter. When a subtype calls in, more attributes follow and
            // the plain comma stays.
            if (rs.reader.nesting == 0)
            {
                delim = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out next))
            {
                sizeable = new IfcBoolean(next);
            }
        }
        public override void TransferData(IfcTransfer ts)
        {
            // At top level, a false from EntityBegin skips the whole entity, attributes and
            // attached data alike.
            if (ts.nesting == 0 && ts.EntityBegin(TypeString()) == false)
            {
               return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // An enum is written unless the transfer ignores unset enums and the value is not_set.
            if (ts.IgnoreEnumsNotSet() == false || 
               constructionType != IfcWindowStyleConstructionEnum.not_set)
            {
                ts.AddEnum("ConstructionType", constructionType.ToString("G"));
            }
            if (ts.IgnoreEnumsNotSet() == false || 
               operationType != IfcWindowStyleOperationEnum.not_set)
            {
                ts.AddEnum("OperationType", operationType.ToString("G"));
            }
            TypeTransferData(ts, parameterTakesPrecedence, "ParameterTakesPrecedence");
            TypeTransferData(ts, sizeable, "Sizeable");
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
