/*
 * Reads an optional name and description and a required list of representation ids from a STEP
 * record, and prints them in the debug dump. ReadStep does not call the base class, so the name is
 * the first attribute of the record.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcProductRepresentation : IfcEntity
    {
        #region FIELDS

        IfcLabel name;
        IfcText description;
        ListOf_IfcRepresentation_1_n representations;

        #endregion

        #region DEBUG IfcBase

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);

            // Tracks the first id inside the list separately from the attribute-level flag
            // ds.firstAttrib.
            Boolean firstListNode = true;
            if (DebugListOpen(Representations, ref ds.firstAttrib))
            {
                foreach (IfcId node in Representations)
                {
                    DebugIfcId(node, ref firstListNode);
                }
                Console.Write(")");
            }
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }
        #endregion

        #region TYPE IfcBase

        public override String TypeString()
        { return "IFCPRODUCTREPRESENTATION"; }
        #endregion

        #region ATTRIBUTES

        public IfcLabel Name { get { return name; } }

        public IfcText Description { get { return description; } }

        public ListOf_IfcRepresentation_1_n Representations { get { return representations; } }

        #endregion

        #region READ STEP FILE

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter deli = RStepDelimiter.Komma; // stop comma after 1st attrib

            String next;
            if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, deli, out next))
                name = new IfcLabel(next);

            if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, deli, out next))
                description = new IfcText(next);

            // The list is the last attribute, so at nesting 0 its end may be followed by the
            // record's closing parenthesis. When IfcProductDefinitionShape reads through this
            // method, nesting is still 0, because that class does not raise it.
            if (rs.reader.nesting == 0)
                deli = RStepDelimiter.KommaParen; // stop comma or parentheses after last attrib

            // Without a list opening, representations is never created and Representations returns
            // null. Inside the list, each id stops at a comma or parenthesis, any id that
            // ReadIfcId does not return is not added, and reading ends when ReadIfcId sets theEnd.
            // ReadListEnd then consumes the end of the list with the record-level delimiter.
            if (rs.reader.ReadListBegin(DalneTra.Step.RStepOccurrence.Required, deli))
            {
                representations = new ListOf_IfcRepresentation_1_n();
                Boolean theEnd = false;
                while (!theEnd)
                {
                    IfcId theId;
                    if (ReadIfcId(rs, DalneTra.Step.RStepOccurrence.Optional, RStepDelimiter.KommaParen, out theId, ref theEnd))
                        representations.Add(theId);
                }
                rs.reader.ReadListEnd(deli);
            }
        }

        #endregion

        #region STATISTICS

        #endregion

    }
}
