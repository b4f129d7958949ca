/*
 * Holds a property made of an ordered list of values and an optional unit. ReadStep parses the
 * inherited attributes under a raised nesting count, then the list item by item, then the unit,
 * switching to KommaParen for the unit when this is the outermost record. DoDebug prints the same
 * fields with its own comma tracking. TransferData opens one property entry at the outermost level
 * and sends each list item separately under the name ListValues, followed by the unit.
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
    public class IfcPropertyListValue : IfcSimpleProperty
    {
        /// <summary>
        /// Null when the list attribute is absent; otherwise holds the items in file order.
        /// </summary>
        private ListOf_IfcValue_1_n listValues;
        private IfcUnit unit;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first = true;
            // first is local so the list items are comma separated among themselves, independent
            // of ds.firstAttrib, which governs the commas between attributes.
            if (DebugListOpen(this.ListValues, ref ds.firstAttrib))
            {
                foreach (IfcValue x in this.ListValues)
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
            return "IFCPROPERTYLISTVALUE";
        }

        public ListOf_IfcValue_1_n ListValues { get => listValues; }
        public IfcUnit Unit { get => unit; }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                this.listValues = new ListOf_IfcValue_1_n();
                IfcBase ifcBase;
                bool eol = false;
                while (!eol)
                {
                    // Every item uses KommaParen: a comma means more items follow, and the list's
                    // closing parenthesis sets eol and ends the loop.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ifcBase, ref eol))
                    {
                        listValues.Add(new IfcValue(ifcBase));
                    }
                }
                // Consumes the comma that separates the list from the unit attribute.
                rs.reader.ReadListEnd(delimiter);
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
            // Raised around the base call so the base neither opens nor closes a second entry.
            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;
            if (listValues != null)
            {
                foreach (IfcValue ifcValue in this.ListValues)
                {
                    SelectTransferData(ts, ifcValue, "ListValues");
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
