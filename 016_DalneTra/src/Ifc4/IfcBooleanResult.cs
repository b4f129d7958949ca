/*
 * Holds a Boolean operation made of an operator and two operands. They are read in that order from
 * a STEP record after the base attributes and printed as an enum followed by two select values.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcBooleanResult : IfcGeometricRepresentationItem
    {
        /// <summary>
        /// The @ prefix lets the C# keyword operator serve as a field name.
        /// </summary>
        private IfcBooleanOperator @operator;
        private IfcBooleanOperand firstOperand;
        private IfcBooleanOperand secondOperand;
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(@operator.ToString("G"), ref ds.firstAttrib);
            DebugSelect(this.firstOperand, ref ds.firstAttrib);
            DebugSelect(this.secondOperand, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCBOOLEANRESULT"; }
        public IfcBooleanOperator Operator { get { return @operator; } }
        public IfcBooleanOperand FirstOperand { get { return firstOperand; } }
        public IfcBooleanOperand SecondOperand { get { return secondOperand; } }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string dummy))
                Enum.TryParse(dummy, out this.@operator);

            // Each operand arrives either as an entity id or as a named type value, and it is
            // wrapped in a Boolean operand select only when the read succeeds.
            IfcBase ifcBase;
            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out ifcBase))
                this.firstOperand = new IfcBooleanOperand(ifcBase);

            // The second operand closes the record only at nesting zero. When a subclass is
            // reading, a comma follows it instead.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out ifcBase))
                this.secondOperand = new IfcBooleanOperand(ifcBase);
        }

    }
}
