/*
 * Describes a simple property holding a list of values and an optional unit. After the base
 * classes read the shared property attributes, ReadStep reads the required list and then the unit.
 * DoDebug prints the same attributes. TransferData sends each list value under the ListValues
 * label, then the unit, inside a property block that only the outermost property level opens and
 * closes.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using Core;
    using Step;


    public class IfcPropertyListValue : IfcSimpleProperty
    {
        private ListOf_IfcValue_1_n listValues;
        private IfcUnit unit;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first = true;
            if (DebugListOpen(ListValues, ref ds.firstAttrib))
            {
                foreach (IfcValue e in ListValues)
                {
                    DebugSelect(e, ref first);
                }
                Console.Write(")");
            }
            DebugSelect(unit, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCPROPERTYLISTVALUE";
        }
        public ListOf_IfcValue_1_n ListValues
        {
            get

            {
                return listValues;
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
            // Nesting is raised so the base reads its last attribute with a plain comma, because
            // the list and the unit still follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                listValues = new ListOf_IfcValue_1_n();
                bool done = false;
                while (!done)
                {
                    IfcBase selection;
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out selection, ref done))
                    {
                        listValues.Add(new IfcValue(selection));
                    }
                }
                rs.reader.ReadListEnd(d);
            }
            // With nesting back at zero the unit ends the record, so its delimiter also accepts
            // the closing parenthesis.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            IfcBase iu;
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, d, out iu))
            {
                unit = new IfcUnit(iu);
            }
        }
        public override void TransferData(Core.IfcTransfer ts)
        {
            if (!ts.TransferProperty())
                return;
            // nestingProperty is zero for the property being transferred directly, for example
            // each member walked by IfcPropertySet. The base call runs at level one, so it skips
            // the begin and end.
            if ((ts.nestingProperty == 0) && !ts.PropertyBegin(TypeString(), Name.Val))
                return;
            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;
            // The list is null when ReadStep found none, so the loop is skipped in that case.
            if (listValues != null)
            {
                foreach (IfcValue iv in ListValues)
                {
                    SelectTransferData(ts, iv, "ListValues");
                }
            }
            SelectTransferData(ts, unit, "Unit");
            if (ts.nestingProperty == 0)
                ts.PropertyEnd();
        }

    }
}
