/*
 * Holds a simple property that is limited by an upper and a lower value, with an optional unit.
 * ReadStep lets the base classes read the shared property attributes first, then fills the three
 * fields. DoDebug prints the same attributes to the console, and TransferData hands them to a
 * transfer target. Each path raises a shared nesting counter around the base call, so only the
 * outermost class in the chain closes the record.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using Core;
    using Step;


    public class IfcPropertyBoundedValue : IfcSimpleProperty
    {
        private IfcValue upperBoundValue;
        private IfcValue lowerBoundValue;
        private IfcUnit unit;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(upperBoundValue, ref ds.firstAttrib);
            DebugSelect(lowerBoundValue, ref ds.firstAttrib);
            DebugSelect(unit, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCPROPERTYBOUNDEDVALUE";
        }
        public IfcValue UpperBoundValue
        {
            get

            {
                return upperBoundValue;
            }
        }
        public IfcValue LowerBoundValue
        {
            get

            {
                return lowerBoundValue;
            }
        }
        public IfcUnit Unit
        {
            get

            {
                return unit;
            }
        }
        public override void ReadStep(Core.IfcReadStruct rs)
        {
            // Nesting above zero tells the base that more attributes follow, so it reads its last
            // attribute with a plain comma delimiter instead of stopping at the closing
            // parenthesis.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            IfcBase selection;
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, d, out selection))
            {
                upperBoundValue = new IfcValue(selection);
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, d, out selection))
            {
                lowerBoundValue = new IfcValue(selection);
            }
            // Unit is the final attribute. Only when no subclass reads on (nesting zero) may it be
            // ended by a comma or the closing parenthesis.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, d, out selection))
            {
                unit = new IfcUnit(selection);
            }
        }
        public override void TransferData(Core.IfcTransfer ts)
        {
            if (!ts.TransferProperty())
                return;
            // Only the outermost property level opens a property block. If PropertyBegin declines,
            // nothing is transferred and no PropertyEnd is needed.
            if ((ts.nestingProperty == 0) && !ts.PropertyBegin(TypeString(), Name.Val))
                return;
            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;
            SelectTransferData(ts, upperBoundValue, "UpperBoundValue");
            SelectTransferData(ts, lowerBoundValue, "LowerBoundValue");
            SelectTransferData(ts, unit, "Unit");
            if (ts.nestingProperty == 0)
                ts.PropertyEnd();
        }

    }
}
