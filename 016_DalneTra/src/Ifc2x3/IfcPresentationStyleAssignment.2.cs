/*
 * Reads and prints a style assignment's required set of style selections. ReadStep opens the list
 * and reads elements with ReadIfcIdOrNamedType. It wraps each returned element in an
 * IfcPresentationStyleSelect, then closes the list with the delimiter that matches the entity's
 * nesting. DoDebug prints the same set inside parentheses.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Io;
using DalneTra.DbInt;

namespace DalneTra.Ifc2x3
{
    public class IfcPresentationStyleAssignment : IfcEntity
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            bool isFirst = true;
            // The elements and the closing parenthesis are printed only when DebugListOpen returns
            // true; isFirst tracks separators inside the list, apart from ds.firstAttrib.
            if (DebugListOpen(Styles, ref ds.firstAttrib))
            {
                foreach (IfcPresentationStyleSelect style in Styles)
                    DebugSelect(style, ref isFirst);
                Console.Write(")");
            }

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override String TypeString() { return "IFCPRESENTATIONSTYLEASSIGNMENT"; }

        private SetOf_IfcPresentationStyleSelect_1_n styles;
        public SetOf_IfcPresentationStyleSelect_1_n Styles { get { return styles; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter nextDelimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) nextDelimiter = RStepDelimiter.KommaParen;

            // A new set is created only when ReadListBegin succeeds; otherwise styles keeps the
            // value it already had.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, nextDelimiter))
            {
                styles = new SetOf_IfcPresentationStyleSelect_1_n();

                IfcBase ifcBase;
                bool isEnd = false;
                while (isEnd == false)
                {
                    // Each element is followed by a comma or by the list's closing parenthesis,
                    // hence KommaParen. The helper sets isEnd to stop the loop, and an element it
                    // reports as not read is not added.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ifcBase, ref isEnd) == true)
                        styles.Add(new IfcPresentationStyleSelect(ifcBase));
                }

                rs.reader.ReadListEnd(nextDelimiter);
            }
        }
    }
}
