/*
 * Stores a product representation: an optional name and description, followed by an ordered list
 * of references to representation entities. ReadStep reads these three in record order without
 * calling the base reader, and the list is the last attribute. DoDebug prints the base output,
 * then the two texts, then the reference list in parentheses.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Product definition shapes add no attributes and reuse this reader.
    /// </summary>
    public class IfcProductRepresentation : IfcEntity
    {
        private IfcLabel name;
        private IfcText description; // OPTIONAL IfcText
        private ListOf_IfcRepresentation_1_n representations;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);

            bool firstInstance = true;
            if (IfcEntity.DebugListOpen(Representations, ref ds.firstAttrib))
            {
                foreach (IfcId _ifcId in Representations)
                    DebugIfcId(_ifcId, ref firstInstance);
                Console.Write(")");
            }

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCPRODUCTREPRESENTATION";
        }

        // Public Properties

        public IfcLabel Name { get { return name; } }

        public IfcText Description { get { return description; } }

        public ListOf_IfcRepresentation_1_n Representations { get { return representations; } }


        // Public Methods

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delim = RStepDelimiter.Komma;

            string text;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out text))
                name = new IfcLabel(text);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out text))
                description = new IfcText(text);

            // The list is the final attribute, so at nesting zero its start and its end take the
            // closing delimiter.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                representations = new ListOf_IfcRepresentation_1_n();

                bool done = false;
                while (!done)
                {
                    IfcId _ifcId;
                    // References are collected until the reader sets done. If the list does not
                    // begin, representations stays null.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out _ifcId, ref done))
                        representations.Add(_ifcId);
                }

                rs.reader.ReadListEnd(delim);
            }
        }
    } // cls

} // ns
