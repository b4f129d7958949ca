/*
 * Holds a property whose value is picked from a list of values, plus an optional id reference to
 * an IfcPropertyEnumeration. ReadStep parses the inherited attributes first under a raised nesting
 * count, then the value list item by item, then the reference, and DoDebug prints them in the same
 * order. TransferData opens a property entry only at the outermost level and passes each list
 * value to the sink under the one name EnumerationValues.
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
    public class IfcPropertyEnumeratedValue : IfcSimpleProperty
    {
        /// <summary>
        /// Stays null when the list attribute is absent; otherwise holds the values in file order.
        /// </summary>
        private ListOf_IfcValue_1_n enumerationValues;
        private IfcId enumerationReference;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first = true;
            // List items use their own first flag, so the first item gets no leading comma even
            // though other attributes came before it.
            if (DebugListOpen(this.EnumerationValues, ref ds.firstAttrib))
            {
                foreach (IfcValue x in this.EnumerationValues)
                {
                    DebugSelect(x, ref first);
                }
                Console.Write(")");
            }
            DebugIfcId(this.enumerationReference, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCPROPERTYENUMERATEDVALUE";
        }

        public ListOf_IfcValue_1_n EnumerationValues { get => enumerationValues; }
        public IfcId EnumerationReference { get => enumerationReference; }
        /// <summary>
        /// Resolves the stored id through ifcDB; returns null when the id is unset or the entity is
        /// not an IfcPropertyEnumeration.
        /// </summary>
        public IfcPropertyEnumeration GetEnumerationReference()
        {
            return (enumerationReference != null) ? ifcDB.GetEntity(enumerationReference.DbId) as IfcPropertyEnumeration : null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                this.enumerationValues = new ListOf_IfcValue_1_n();
                IfcBase ifcBase;
                bool eol = false;
                // Items are separated by commas and the list ends at its closing parenthesis, so
                // KommaParen is used for every item and eol turns true once that parenthesis is
                // read; items the reader does not return are not added.
                while (!eol)
                {
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ifcBase, ref eol))
                    {
                        enumerationValues.Add(new IfcValue(ifcBase));
                    }
                }
                // Consumes the delimiter after the whole list attribute, a comma here because the
                // reference follows.
                rs.reader.ReadListEnd(delimiter);
            }
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref this.enumerationReference);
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
            // A missing list sends nothing; each value is sent separately, so a three-value list
            // produces three EnumerationValues entries.
            if (this.enumerationValues != null)
            {
                foreach (IfcValue ifcValue in this.EnumerationValues)
                {
                    SelectTransferData(ts, ifcValue, "EnumerationValues");
                }
            }
            if (ts.nestingProperty == 0)
            {
                ts.PropertyEnd();
            }
        }
    };
}
