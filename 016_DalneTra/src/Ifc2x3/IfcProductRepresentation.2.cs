/*
 * Reads and prints a product representation's optional name and description and its required list
 * of representation references. ReadStep starts at the first attribute without calling
 * base.ReadStep and collects the list through ReadIfcId until the list ends. DoDebug prints the
 * same values in order, with the list in parentheses.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Io;
using DalneTra.DbInt;

namespace DalneTra.Ifc2x3
{
    public class IfcProductRepresentation : IfcEntity
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);

            bool isFirst = true;
            // List contents and the closing parenthesis are printed only when DebugListOpen
            // returns true; isFirst handles separators within the list.
            if (DebugListOpen(Representations, ref ds.firstAttrib))
            {
                foreach (IfcId representation in Representations)
                    DebugIfcId(representation, ref isFirst);

                Console.Write(")");
            }

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override String TypeString() { return "IFCPRODUCTREPRESENTATION"; }

        private IfcLabel name;
        public IfcLabel Name { get { return name; } }

        private IfcText description;
        public IfcText Description { get { return description; } }

        private ListOf_IfcRepresentation_1_n representations;
        public ListOf_IfcRepresentation_1_n Representations { get { return representations; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter nextDelimiter = RStepDelimiter.Komma;

            String tempstr;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, nextDelimiter, out tempstr))
                name = new IfcLabel(tempstr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, nextDelimiter, out tempstr))
                description = new IfcText(tempstr);
            // The list is this type's last attribute, so at nesting zero its closing parenthesis
            // is followed by the entity's own. IfcProductDefinitionShape calls this without
            // raising nesting and relies on that.
            if (rs.reader.nesting == 0) nextDelimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, nextDelimiter))
            {
                representations = new ListOf_IfcRepresentation_1_n();

                bool isEnd = false;
                while (isEnd == false)
                {
                    IfcId representation;
                    // Each reference is followed by a comma or the list's closing parenthesis.
                    // isEnd stops the loop, and a reference that ReadIfcId reports as not read is
                    // not added.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out representation, ref isEnd) == true)
                        representations.Add(representation);
                }

                rs.reader.ReadListEnd(nextDelimiter);
            }
        }
    }
}
