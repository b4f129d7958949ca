/*
 * Links a document to a set of applied values, with an optional name and description. It derives
 * directly from IfcEntity, so ReadStep parses from the first attribute without calling a base
 * reader, while DoDebug still lets the base print first. The document is a select that may be
 * either an entity reference or a typed value, and the applied values are kept as a list of ids.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcReferencesValueDocument : IfcEntity
    {
        private IfcDocumentSelect referencedDocument;
        private SetOf_IfcAppliedValue_1_n referencingValues;
        private IfcLabel name;
        private IfcText description;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugSelect(referencedDocument, ref ds.firstAttrib);
            // Separates the ids inside the list; ds.firstAttrib handles the attributes around it.
            bool first = true;
            if (DebugListOpen(ReferencingValues, ref ds.firstAttrib))
            {
                foreach (var r in ReferencingValues) DebugIfcId(r, ref first);
                Console.Write(")");
            }
            DebugType(name, ref ds.firstAttrib);
            DebugType(description, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCREFERENCESVALUEDOCUMENT";
        }

        public IfcDocumentSelect ReferencedDocument { get { return referencedDocument; } }
        public SetOf_IfcAppliedValue_1_n ReferencingValues { get { return referencingValues; } }
        public IfcLabel Name { get { return name; } }
        public IfcText Description { get { return description; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            var d = RStepDelimiter.Komma;
            // ReadNextIfcIdOrNamedType yields either an id or a typed value in selection, and
            // IfcDocumentSelect wraps whichever was found.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, d,
                out IfcBase selection))
            {
                referencedDocument = new IfcDocumentSelect(selection);
            }
            // The list is required but not last, so it ends with plain Komma; its elements use
            // KommaParen so that the list's closing parenthesis sets last and stops the loop.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                referencingValues = new SetOf_IfcAppliedValue_1_n();
                bool last = false;
                while (!last)
                {
                    if (ReadIfcId(rs, RStepOccurrence.Optional,
                        RStepDelimiter.KommaParen, out IfcId value, ref last))
                    {
                        referencingValues.Add(value);
                    }
                }
                rs.reader.ReadListEnd(d);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d,
                out string val))
            {
                name = new IfcLabel(val);
            }
            // Description is the last attribute; at nesting 0 it also closes the record.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d,
                out val))
            {
                description = new IfcText(val);
            }
        }
    }
}
