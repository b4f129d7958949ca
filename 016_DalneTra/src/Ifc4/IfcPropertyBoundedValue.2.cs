/*
 * Holds a property bounded by upper and lower values, with an optional unit and set point, and
 * moves it through three passes: parsing from a STEP record, printing for debugging, and handing
 * the values to an IfcTransfer sink. Each pass first runs the base class with a raised nesting
 * counter, so inherited attributes come out ahead of the four own ones and the base never closes
 * the record itself. The own attributes are read and written in the fixed order upper, lower,
 * unit, set point, and that order must match the STEP attribute order.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
using IfcLabel = DalneTra.Ifc4.IfcText;
using IfcTime = DalneTra.Ifc4.IfcText;
using IfcPositiveInteger = DalneTra.Ifc4.IfcText;
using IfcInteger = DalneTra.Ifc4.IfcText;
using IfcContextDependentMeasure = DalneTra.Ifc4.IfcMeasureValue;
using IfcDayInMonthNumber = DalneTra.Ifc4.IfcText;

namespace DalneTra.Ifc4
{
    public class IfcPropertyBoundedValue : IfcSimpleProperty
    {
        /// <summary>
        /// Each of the four fields stays null when the reader reports nothing for its optional
        /// attribute.
        /// </summary>
        private IfcValue upperBoundValue;
        private IfcValue lowerBoundValue;
        private IfcUnit unit;
        private IfcValue setPointValue;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raising nesting tells the base it is not the outermost call, so it leaves the
            // closing parenthesis to this method.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(this.upperBoundValue, ref ds.firstAttrib);
            DebugSelect(this.lowerBoundValue, ref ds.firstAttrib);
            DebugSelect(this.unit, ref ds.firstAttrib);
            DebugSelect(this.setPointValue, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCPROPERTYBOUNDEDVALUE";
        }

        public IfcValue UpperBoundValue { get => upperBoundValue; }
        public IfcValue LowerBoundValue { get => lowerBoundValue; }
        public IfcUnit Unit { get => unit; }
        public IfcValue SetPointValue { get => setPointValue; }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            IfcBase ifcBase;
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
            {
                this.upperBoundValue = new IfcValue(ifcBase);
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
            {
                this.lowerBoundValue = new IfcValue(ifcBase);
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
            {
                this.unit = new IfcUnit(ifcBase);
            }
            // The set point is the last attribute, so at the outermost level it is read with
            // KommaParen and the record's closing parenthesis can end it; when a subtype is
            // reading, it is still followed by a comma.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
            {
                this.setPointValue = new IfcValue(ifcBase);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (!ts.TransferProperty())
            {
                return;
            }
            // Only the outermost call opens and closes the property entry, named by the type
            // string and Name.Val; a false return from PropertyBegin skips the whole property,
            // base attributes included.
            if (ts.nestingProperty == 0)
            {
                if (!ts.PropertyBegin(TypeString(), Name.Val))
                {
                    return;
                }
            }
            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;
            SelectTransferData(ts, this.upperBoundValue, "UpperBoundValue");
            SelectTransferData(ts, this.lowerBoundValue, "LowerBoundValue");
            SelectTransferData(ts, this.unit, "Unit");
            SelectTransferData(ts, this.setPointValue, "SetPointValue");
            if (ts.nestingProperty == 0)
            {
                ts.PropertyEnd();
            }
        }
    };
}
