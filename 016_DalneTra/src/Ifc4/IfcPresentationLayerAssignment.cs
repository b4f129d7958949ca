/*
 * Holds a layer assignment read from a STEP record: a required label, optional text, a set of
 * layered items and an optional identifier. ReadStep reads all four itself, in record order,
 * without calling the base reader, and only the final identifier can take the record-closing
 * delimiter. DoDebug prints them in the same order after the base output, with the item set in its
 * own parenthesised list.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// ENTITY IfcPresentationLayerAssignment
    /// </summary>
    public class IfcPresentationLayerAssignment : IfcEntity
    {
        // Private fields for properties

        private IfcLabel name;
        private IfcText description;
        private SetOf_IfcLayeredItem_1_n assignedItems;
        private IfcIdentifier identifier;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);

            // List members track their own separator state, separate from ds.firstAttrib, which
            // separates attributes.
            bool firstInstance = true;
            if (IfcEntity.DebugListOpen(AssignedItems, ref ds.firstAttrib))
            {
                foreach (IfcLayeredItem _ifcLayeredItem in AssignedItems)
                    DebugSelect(_ifcLayeredItem, ref firstInstance);
                Console.Write(")");
            }

            IfcType.DebugType(identifier, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCPRESENTATIONLAYERASSIGNMENT";
        }

        // Public Properties

        public IfcLabel Name { get { return name; } }

        public IfcText Description { get { return description; } }

        public SetOf_IfcLayeredItem_1_n AssignedItems { get { return assignedItems; } }

        public IfcIdentifier Identifier { get { return identifier; } }


        // Public Methods

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delim = RStepDelimiter.Komma;

            string text;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out text))
                name = new IfcLabel(text);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out text))
                description = new IfcText(text);

            // The item set is never the last attribute, so its list end always uses the plain
            // comma delimiter. If no list begins, assignedItems stays null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                assignedItems = new SetOf_IfcLayeredItem_1_n();

                bool done = false;
                while (!done)
                {
                    IfcBase _ifcBase;
                    // Each element can be an entity reference or a named type, so it is wrapped as
                    // an IfcLayeredItem. The loop runs until the reader sets done.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out _ifcBase, ref done))
                        assignedItems.Add(new IfcLayeredItem(_ifcBase));
                }

                rs.reader.ReadListEnd(delim);
            }

            // The nesting check comes only here, so a subclass that raises nesting before calling
            // this method gets a plain comma after the identifier and can read its own attributes.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out text))
                identifier = new IfcIdentifier(text);
        }

    } // cls

} // ns
