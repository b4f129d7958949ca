/*
 * Defines a named set of allowed values with an optional unit. ReadStep reads the required name,
 * then the required list of values, each wrapped in an IfcValue, and then the unit, which may be
 * an id or a named typed value. DoDebug prints the three attributes in the same order.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using Core;
    using Step;


    public class IfcPropertyEnumeration : IfcEntity
    {
        private IfcLabel name;
        private ListOf_IfcValue_1_n enumerationValues;
        private IfcUnit unit;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);
            bool first = true;
            if (DebugListOpen(EnumerationValues, ref ds.firstAttrib))
            {
                foreach (IfcValue e in EnumerationValues)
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
            return "IFCPROPERTYENUMERATION";
        }
        public IfcLabel Name
        {
            get

            {
                return name;
            }
        }
        public ListOf_IfcValue_1_n EnumerationValues
        {
            get

            {
                return enumerationValues;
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
            // The class derives from IfcEntity directly, so no base attributes are read and the
            // reader's nesting is left unchanged.
            RStepDelimiter d = RStepDelimiter.Komma;
            string s;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, 
                    out s))
            {
                name = new IfcLabel(s);
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                enumerationValues = new ListOf_IfcValue_1_n();
                bool done = false;
                // Each item ends at a comma or closing parenthesis. The read helper sets done when
                // the list closes.
                while (!done)
                {
                    IfcBase selection;
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out selection, ref done))
                    {
                        enumerationValues.Add(new IfcValue(selection));
                    }
                }
                rs.reader.ReadListEnd(d);
            }
            // Unit is the last attribute, so it may be ended by the closing parenthesis only at
            // nesting zero.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            IfcBase iu;
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, d, out iu))
            {
                unit = new IfcUnit(iu);
            }
        }
    }
}
