/*
 * Reads, prints and transfers the two attributes IfcTypeProduct adds after those of IfcTypeObject:
 * an optional list of ids and an optional label. Each method first runs the base with the shared
 * nesting counter raised by one, then handles its own attributes. Only the outermost call, at
 * nesting 0, closes the record, or opens and closes the transferred entity. Because both the base
 * and this class read attributes in order, the list is read right after the inherited set of ids.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // ENTITY IfcTypeProduct
    public class IfcTypeProduct : IfcTypeObject
    {
        // LIST [0:?] OF IfcRepresentationMap
        private ListOf_IfcRepresentationMap_1_n representationMaps;

        // IfcLabel [0:1]
        private IfcLabel tag;

        /// <summary>
        /// ds.firstAttrib is shared through the base call, so the first own attribute gets a
        /// separator if the base printed any.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // LIST [0:?] OF IfcRepresentationMap
            bool firstItem = true;
            // The list and its closing parenthesis are printed only when DebugListOpen reports it
            // open.
            if (DebugListOpen(RepresentationMaps, ref ds.firstAttrib))
            {
                foreach (IfcId v in RepresentationMaps)
                    DebugIfcId(v, ref firstItem);
                Console.Write(")");
            }
            // IfcLabel
            IfcType.DebugType(tag, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCTYPEPRODUCT";
        }

        public ListOf_IfcRepresentationMap_1_n RepresentationMaps
        { get { return representationMaps; } }

        public IfcLabel Tag
        { get { return tag; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // The list is never the last attribute, so it ends with a plain comma whatever the
            // nesting.
            RStepDelimiter d = RStepDelimiter.Komma;

            // LIST [0:?] OF IfcRepresentationMap
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, d))
            {
                // Allocated only when the list opens, so RepresentationMaps stays null when the
                // attribute is omitted.
                representationMaps = new ListOf_IfcRepresentationMap_1_n();
                bool end = false;
                while (!end)
                {
                    // Elements end with a comma or the list's closing parenthesis; reading stops
                    // once ReadIfcId sets end, and elements it reports as not read are left out.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref end))
                        representationMaps.Add(id);
                }
                rs.reader.ReadListEnd(d);
            }

            // tag is last: for an outermost read its delimiter also takes the closing parenthesis,
            // while a subclass call sees nesting 1 and keeps Komma.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;

            // IfcLabel
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string s))
                tag = new IfcLabel(s);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens the entity; if EntityBegin returns false the method
            // stops there.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The label is written after the inherited attributes.
            IfcType.TypeTransferData(ts, tag, "Tag");
            if (ts.nesting == 0)
            {
                // Attached data and EntityEnd are emitted once, by the outermost call, after all
                // attributes.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

        public IfcTypeProduct() : base()
        {
        }
    }
}
