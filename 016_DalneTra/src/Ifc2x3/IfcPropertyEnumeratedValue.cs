/*
 * Describes a simple property whose value is a list of enumeration items, plus an optional
 * reference to an IfcPropertyEnumeration. ReadStep lets the base read the shared property
 * attributes, then reads the required list and wraps each item in an IfcValue, and finally reads
 * the reference id. TransferData sends every list item under the same label, one call per item,
 * inside a property block. Only the outermost property level opens and closes that block.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using Core;
    using Step;


    public class IfcPropertyEnumeratedValue : IfcSimpleProperty
    {
        private ListOf_IfcValue_1_n enumerationValues;
        private IfcId enumerationReference;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // A fresh separator flag for the list items keeps the first item from getting a
            // leading comma.
            bool first = true;
            if (DebugListOpen(EnumerationValues, ref ds.firstAttrib))
            {
                foreach (IfcValue e in EnumerationValues)
                {
                    DebugSelect(e, ref first);
                }
                Console.Write(")");
            }
            DebugIfcId(enumerationReference, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCPROPERTYENUMERATEDVALUE";
        }
        public ListOf_IfcValue_1_n EnumerationValues
        {
            get

            {
                return enumerationValues;
            }
        }
        public IfcId EnumerationReference
        {
            get

            {
                return enumerationReference;
            }
        }
        public IfcPropertyEnumeration GetEnumerationReference()
        {
            // Resolves on demand. A missing id, or an entity of another type, gives null.
            if (enumerationReference != null)
                return ifcDB.GetEntity(enumerationReference.DbId) as IfcPropertyEnumeration;
            return null;
        }
        public override void ReadStep(Core.IfcReadStruct rs)
        {
            // Nesting above zero keeps the base from ending its last attribute at the closing
            // parenthesis, because this class still has attributes to read.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                enumerationValues = new ListOf_IfcValue_1_n();
                bool done = false;
                while (!done)
                {
                    IfcBase selection;
                    // Items may be ids or named typed values. The loop runs until the read helper
                    // signals the end of the list through done.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out selection, ref done))
                    {
                        enumerationValues.Add(new IfcValue(selection));
                    }
                }
                rs.reader.ReadListEnd(d);
            }
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, d, ref enumerationReference);
        }
        public override void TransferData(Core.IfcTransfer ts)
        {
            if (!ts.TransferProperty())
                return;
            if ((ts.nestingProperty == 0) && !ts.PropertyBegin(TypeString(), Name.Val))
                return;
            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;
            // The list stays null when ReadStep never read it, so it is checked before
            // enumerating.
            if (enumerationValues != null)
            {
                foreach (IfcValue iv in EnumerationValues)
                {
                    SelectTransferData(ts, iv, "EnumerationValues");
                }
            }
            if (ts.nestingProperty == 0)
                ts.PropertyEnd();
        }

    }
}
