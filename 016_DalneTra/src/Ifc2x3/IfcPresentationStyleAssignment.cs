/*
 * Holds a set of presentation style selects read from one STEP list. The list is the only
 * attribute, so ReadStep chooses its closing delimiter before opening it. Each element comes from
 * ReadIfcIdOrNamedType and is wrapped in IfcPresentationStyleSelect. DoDebug prints the set after
 * DebugListOpen and writes the list's closing parenthesis itself.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcPresentationStyleAssignment : IfcEntity
    {
        private SetOf_IfcPresentationStyleSelect_1_n styles;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            var first = true;
            if (DebugListOpen(Styles, ref ds.firstAttrib))
            {
                foreach (IfcPresentationStyleSelect o in Styles)
                {
                    DebugSelect(o, ref first);
                }
                Console.Write(")");
            }
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCPRESENTATIONSTYLEASSIGNMENT";
        }

        public SetOf_IfcPresentationStyleSelect_1_n Styles
        {
            get { return styles; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            var delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
            {
                delim = RStepDelimiter.KommaParen;
            }
            // If the list cannot be opened, styles keeps its default value. When it opens, the
            // loop runs until ReadIfcIdOrNamedType sets end, adding only the elements for which
            // the call returns true.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                styles = new SetOf_IfcPresentationStyleSelect_1_n();
                var end = false;
                while (!end)
                {
                    IfcBase d;
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional,
                            RStepDelimiter.KommaParen, out d, ref end))
                    {
                        styles.Add(new IfcPresentationStyleSelect(d));
                    }
                }
                rs.reader.ReadListEnd(delim);
            }
        }
    }
}
