/*
 * Holds a property with one nominal value and an optional unit. Reading, printing and transfer
 * each handle the inherited attributes first under a raised nesting count, then the value and the
 * unit in STEP order; the unit, being last, is read with KommaParen when this is the outermost
 * record. Transfer wraps the fields in a property entry only when nestingProperty is zero, as it
 * is for members of an IfcPropertySet.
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
    public class IfcPropertySingleValue : IfcSimpleProperty
    {
        /// <summary>
        /// Both fields stay null when their optional attributes are absent.
        /// </summary>
        private IfcValue nominalValue;
        private IfcUnit unit;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(this.nominalValue, ref ds.firstAttrib);
            DebugSelect(this.unit, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCPROPERTYSINGLEVALUE";
        }

        public IfcValue NominalValue { get => nominalValue; }
        public IfcUnit Unit { get => unit; }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase ifcBase))
            {
                this.nominalValue = new IfcValue(ifcBase);
            }
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase ifcBase2))
            {
                this.unit = new IfcUnit(ifcBase2);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // When the sink declines properties, nothing is sent, not even the inherited
            // attributes.
            if (!ts.TransferProperty())
            {
                return;
            }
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
            // The value goes before the unit so the sink receives the fields in attribute order.
            SelectTransferData(ts, this.nominalValue, "NominalValue");
            SelectTransferData(ts, this.unit, "Unit");
            if (ts.nestingProperty == 0)
            {
                ts.PropertyEnd();
            }
        }
    };
}
