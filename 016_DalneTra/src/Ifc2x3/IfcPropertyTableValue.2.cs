/*
 * Describes a simple property that maps defining values to defined values, with an optional
 * expression and a separate unit for each side. ReadStep reads the base attributes with nesting
 * raised, then two required lists, then the expression and the two units. Only the last unit may
 * close the record. DoDebug prints each list with its own separator flag. TransferData sends each
 * element of both lists under that list's label, followed by the expression and both units, all
 * inside a property block opened at the outermost property level.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using Core;
    using Step;


    public class IfcPropertyTableValue : IfcSimpleProperty
    {
        private ListOf_IfcValue_1_n definingValues;
        private ListOf_IfcValue_1_n definedValues;
        private IfcText expression;
        private IfcUnit definingUnit;
        private IfcUnit definedUnit;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first = true;
            if (DebugListOpen(DefiningValues, ref ds.firstAttrib))
            {
                foreach (IfcValue e in DefiningValues)
                {
                    DebugSelect(e, ref first);
                }
                Console.Write(")");
            }
            // The flag is reset so the second list starts without a leading comma. Without the
            // reset, the first item of DefinedValues would be printed as if it followed the first
            // list's items.
            first = true;
            if (DebugListOpen(DefinedValues, ref ds.firstAttrib))
            {
                foreach (IfcValue e in DefinedValues)
                {
                    DebugSelect(e, ref first);
                }
                Console.Write(")");
            }
            IfcType.DebugType(expression, ref ds.firstAttrib);
            DebugSelect(definingUnit, ref ds.firstAttrib);
            DebugSelect(definedUnit, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCPROPERTYTABLEVALUE";
        }
        public ListOf_IfcValue_1_n DefiningValues
        {
            get

            {
                return definingValues;
            }
        }
        public ListOf_IfcValue_1_n DefinedValues
        {
            get

            {
                return definedValues;
            }
        }
        public IfcText Expression
        {
            get

            {
                return expression;
            }
        }
        public IfcUnit DefiningUnit
        {
            get

            {
                return definingUnit;
            }
        }
        public IfcUnit DefinedUnit
        {
            get

            {
                return definedUnit;
            }
        }
        public override void ReadStep(Core.IfcReadStruct rs)
        {
            // Nesting is raised so the base's last attribute uses a plain comma, because five more
            // attributes follow here.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            // Both lists are read while d is still a plain comma. The items in each list end at a
            // comma or closing parenthesis, and the read helper sets done when the list closes.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                definingValues = new ListOf_IfcValue_1_n();
                bool done = false;
                while (!done)
                {
                    IfcBase ib;
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ib, ref done))
                    {
                        definingValues.Add(new IfcValue(ib));
                    }
                }
                rs.reader.ReadListEnd(d);
            }
            // The second required list is read with the same loop as the first, using a new done
            // variable, because the first loop finished with its own flag set to true.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                definedValues = new ListOf_IfcValue_1_n();
                bool done = false;
                while (!done)
                {
                    IfcBase ib;
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ib, ref done))
                    {
                        definedValues.Add(new IfcValue(ib));
                    }
                }
                rs.reader.ReadListEnd(d);
            }
            string s;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, 
                    out s))
            {
                expression = new IfcText(s);
            }
            // ib1 is reused for both units. Each result is wrapped in its own IfcUnit right after
            // it is read.
            IfcBase ib1;
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, d, out ib1))
            {
                definingUnit = new IfcUnit(ib1);
            }
            // Only definedUnit, the last attribute, may be ended by the closing parenthesis, and
            // only when nesting is zero.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, d, out ib1))
            {
                definedUnit = new IfcUnit(ib1);
            }
        }
        public override void TransferData(Core.IfcTransfer ts)
        {
            if (!ts.TransferProperty())
                return;
            // As in the other property classes, only the outermost property level opens and closes
            // a block.
            if ((ts.nestingProperty == 0) && !ts.PropertyBegin(TypeString(), Name.Val))
                return;
            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;
            // For example, two defining values produce two calls labelled DefiningValues, one per
            // element. A list that was never read is null and is skipped.
            if (definingValues != null)
            {
                foreach (IfcValue iv in DefiningValues)
                {
                    SelectTransferData(ts, iv, "DefiningValues");
                }
            }
            if (definedValues != null)
            {
                foreach (IfcValue iv in DefinedValues)
                {
                    SelectTransferData(ts, iv, "DefinedValues");
                }
            }
            TypeTransferData(ts, expression, "Expression");
            SelectTransferData(ts, definingUnit, "DefiningUnit");
            SelectTransferData(ts, definedUnit, "DefinedUnit");
            if (ts.nestingProperty == 0)
                ts.PropertyEnd();
        }

    }
}
