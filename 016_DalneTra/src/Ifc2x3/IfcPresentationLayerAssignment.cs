/*
 * Holds a layer assignment read from a STEP record, plus a styled variant that appends four
 * attributes to it. ReadStep fills the fields in record order. The subclass raises
 * rs.reader.nesting before delegating, so the base reads its last attribute with a plain comma
 * delimiter; only the level that reads the final attribute of the whole record uses KommaParen.
 * DoDebug works the same way with ds.nesting, so only the outermost call writes the record's
 * closing parenthesis. Items of both sets are wrapped in select types around whatever the reader
 * returned.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcPresentationLayerAssignment : IfcEntity
    {
        private IfcLabel name;
        private IfcText description; // OPTIONAL;
        private SetOf_IfcLayeredItem_1_n assignedItems;
        private IfcIdentifier identifier; // OPTIONAL;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raising ds.nesting keeps the base from writing the record's closing parenthesis; it
            // is lowered again before this level's own attributes are printed.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            var first = true;
            // Each item goes through DebugSelect with the shared first flag, and this method
            // writes the list's closing parenthesis only when DebugListOpen returned true.
            if (DebugListOpen(AssignedItems, ref ds.firstAttrib))
            {
                foreach (IfcLayeredItem o in AssignedItems)
                {
                    DebugSelect(o, ref first);
                }
                Console.Write(")");
            }
            IfcType.DebugType(identifier, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCPRESENTATIONLAYERASSIGNMENT";
        }

        public IfcLabel Name
        {
            get { return name; }
        }

        public IfcText Description
        {
            get { return description; }
        }

        public SetOf_IfcLayeredItem_1_n AssignedItems
        {
            get { return assignedItems; }
        }

        public IfcIdentifier Identifier
        {
            get { return identifier; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            var delim = RStepDelimiter.Komma;
            string r;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out r))
            {
                name = new IfcLabel(r);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out r))
            {
                description = new IfcText(r);
            }
            // The set is created only when the list opens; if ReadListBegin returns false,
            // assignedItems keeps its default value.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                assignedItems = new SetOf_IfcLayeredItem_1_n();
                var end = false;
                // ReadIfcIdOrNamedType sets end once the list is finished; an element is added
                // only when the call returns true, so a call that returns false adds nothing.
                while (!end)
                {
                    IfcBase d;
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional,
                            RStepDelimiter.KommaParen, out d, ref end))
                    {
                        assignedItems.Add(new IfcLayeredItem(d));
                    }
                }
                rs.reader.ReadListEnd(delim);
            }
            // Identifier is the last attribute of a plain layer assignment, so at nesting 0 its
            // delimiter becomes KommaParen. Under IfcPresentationLayerWithStyle the nesting is 1,
            // and the comma is kept because more attributes follow.
            if (rs.reader.nesting == 0)
            {
                delim = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out r))
            {
                identifier = new IfcIdentifier(r);
            }
        }
    }

    public class IfcPresentationLayerWithStyle : IfcPresentationLayerAssignment
    {
        private IfcLogical layerOn;
        private IfcLogical layerFrozen;
        private IfcLogical layerBlocked;
        private SetOf_IfcPresentationStyleSelect_0_n layerStyles;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds); // IfcPresentationLayerAssignment
            ds.nesting--;
            IfcType.DebugType(layerOn, ref ds.firstAttrib);
            IfcType.DebugType(layerFrozen, ref ds.firstAttrib);
            IfcType.DebugType(layerBlocked, ref ds.firstAttrib);
            var first = true;
            if (DebugListOpen(LayerStyles, ref ds.firstAttrib))
            {
                foreach (IfcPresentationStyleSelect o in LayerStyles)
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
            return "IFCPRESENTATIONLAYERWITHSTYLE";
        }

        public IfcLogical LayerOn
        {
            get { return layerOn; }
        }

        public IfcLogical LayerFrozen
        {
            get { return layerFrozen; }
        }

        public IfcLogical LayerBlocked
        {
            get { return layerBlocked; }
        }

        public SetOf_IfcPresentationStyleSelect_0_n LayerStyles
        {
            get { return layerStyles; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising the reader nesting to 1 makes the base read Identifier with a comma
            // delimiter, since LayerOn and the attributes after it still follow in the record.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = RStepDelimiter.Komma;
            string r;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out r))
            {
                layerOn = new IfcLogical(r);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out r))
            {
                layerFrozen = new IfcLogical(r);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out r))
            {
                layerBlocked = new IfcLogical(r);
            }
            // LayerStyles closes the record, so at the outermost level its list is opened and
            // ended with KommaParen.
            if (rs.reader.nesting == 0)
            {
                delim = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                layerStyles = new SetOf_IfcPresentationStyleSelect_0_n();
                var end = false;
                while (!end)
                {
                    IfcBase d;
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional,
                            RStepDelimiter.KommaParen, out d, ref end))
                    {
                        layerStyles.Add(new IfcPresentationStyleSelect(d));
                    }
                }
                rs.reader.ReadListEnd(delim);
            }
        }
    }
}
