/*
 * Reads and prints a styled item, which adds three attributes, in this order, after those of its
 * representation item base class: an optional reference to a representation item, a required set
 * of style assignments and an optional name label. ReadStep handles the base first with the
 * nesting counter raised, so only the outermost call treats the name as the record's last
 * attribute. DoDebug prints in the same order.
 */
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcStyledItem : IfcRepresentationItem
    {
        private IfcId item = null;
        private SetOf_IfcStyleAssignmentSelect_1_n styles = null;
        public SetOf_IfcStyleAssignmentSelect_1_n Styles { get { return styles; } }
        private IfcLabel name = null;   // OPTIONAL


        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(item, ref ds.firstAttrib);
            // A separate first flag tracks separators inside the list, apart from the
            // attribute-level ds.firstAttrib.
            bool first = true;
            if (DebugListOpen(Styles, ref ds.firstAttrib))
            {
                foreach (IfcStyleAssignmentSelect t in Styles)
                    DebugSelect(t, ref first);
                Console.Write(")");
            }
            IfcType.DebugType(name, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSTYLEDITEM";
        }

        public IfcId Item { get { return item; } }
        /// <summary>
        /// Returns null when no item id was read or when the referenced entity is not an
        /// IfcRepresentationItem.
        /// </summary>
        public IfcRepresentationItem GetItem() { return (item == null) ? null : ifcDB.GetEntity(item.DbId) as IfcRepresentationItem; }

        public IfcLabel Name { get { return name; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref item);

            // styles stays null if the list cannot be opened. Otherwise it is created empty and
            // then filled.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                styles = new SetOf_IfcStyleAssignmentSelect_1_n();
                bool end = false;
                while (!end)
                {
                    // Each element ends with either a comma or the list's closing parenthesis. The
                    // loop stops when the reader sets end, and reads that return false add
                    // nothing.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional,RStepDelimiter.KommaParen,
                        out IfcBase dum, ref end))
                        styles.Add(new IfcStyleAssignmentSelect(dum));
                }
                // Consumes the delimiter after the list, so the name read below starts at the next
                // attribute.
                rs.reader.ReadListEnd(delim);
            }
            // last parameter
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string value))
                name = new IfcLabel(value);
            
        }

    }
}
