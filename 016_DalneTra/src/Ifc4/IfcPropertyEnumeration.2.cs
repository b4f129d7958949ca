/*
 * Describes a named set of allowed values with an optional unit. Reading, debugging and transfer
 * each run the base first with a raised nesting count, then handle the name, the value list and
 * the unit in that STEP order. The name is typed IfcLabel, which the usings alias to IfcText, and
 * it also labels the property entry that TransferData opens.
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
    public class IfcPropertyEnumeration : IfcPropertyAbstraction
    {
        /// <summary>
        /// Required in STEP; the Name property reads this field, so PropertyBegin in TransferData
        /// uses the enumeration's own name.
        /// </summary>
        private IfcLabel name;
        private ListOf_IfcValue_1_n enumerationValues;
        private IfcUnit unit;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(this.name, ref ds.firstAttrib);
            bool first = true;
            if (DebugListOpen(this.EnumerationValues, ref ds.firstAttrib))
            {
                foreach (IfcValue x in this.EnumerationValues)
                {
                    DebugSelect(x, ref first);
                }
                Console.Write(")");
            }
            DebugSelect(this.unit, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCPROPERTYENUMERATION";
        }

        public IfcLabel Name { get => name; }
        public ListOf_IfcValue_1_n EnumerationValues { get => enumerationValues; }
        public IfcUnit Unit { get => unit; }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string sAttrib))
            {
                this.name = new IfcLabel(sAttrib);
            }
            // The value list is Required here, unlike in IfcPropertyEnumeratedValue; if
            // ReadListBegin still returns false, the field stays null and TransferData skips it.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                enumerationValues = new ListOf_IfcValue_1_n();
                IfcBase ifcBase;
                bool eol = false;
                while (!eol)
                {
                    // Each item is read with KommaParen because items are comma separated and the
                    // last one ends at the list's closing parenthesis, which sets eol.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ifcBase, ref eol))
                    {
                        enumerationValues.Add(new IfcValue(ifcBase));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
            // The unit is the last attribute, so at the outermost level it may end with the
            // record's closing parenthesis.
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
            // The name is sent before the values and the unit to keep the STEP attribute order.
            TypeTransferData(ts, this.name, "Name");
            if (this.enumerationValues != null)
            {
                foreach (IfcValue ifcValue in EnumerationValues)
                {
                    SelectTransferData(ts, ifcValue, "EnumerationValues");
                }
            }
            SelectTransferData(ts, this.unit, "Unit");
            if (ts.nestingProperty == 0)
            {
                ts.PropertyEnd();
            }
        }
    };
}
