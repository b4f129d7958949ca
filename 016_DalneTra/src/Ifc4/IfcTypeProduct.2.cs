/*
 * Represents a product type that adds an optional list of representation-map ids and an optional
 * tag label to IfcTypeObject. ReadStep reads the inherited attributes with nesting raised, then
 * the list, then the tag, which is the final attribute and so takes the closing delimiter when
 * this class is outermost. DoDebug prints the list and tag after the base output. TransferData
 * passes the tag inside the entity frame that only the outermost call opens and closes.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcTypeProduct : IfcTypeObject
    {
        #region Members
        // Define members according to the official documentation
        // -----------------------------------------------------------------------
        //  Attribute definitions
        // -----------------------------------------------------------------------
        private ListOf_IfcRepresentationMap_1_n representationMaps;  // Definition from IfcTypeProduct
        /// <summary>
        /// Optional label read after the representation maps, and the last attribute of this
        /// entity.
        /// </summary>
        private IfcLabel tag;  // Definition from IfcTypeProduct
        #endregion

        #region Dump the entity into console for debugging
        // -----------------------------------------------------------------------
        //                              Debugging
        // -----------------------------------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            // Nesting is raised so only this level, when outermost, writes the closing
            // parenthesis.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            bool first = true;
            // Opens the printed list; the ids and the closing parenthesis are written only when
            // DebugListOpen returns true.
            if (DebugListOpen(RepresentationMaps, ref ds.firstAttrib))
            {
                foreach (IfcId val in RepresentationMaps)
                {
                    DebugIfcId(val, ref first);
                }
                Console.Write(")");
            }

            IfcType.DebugType(tag, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        #endregion

        #region Entity implementation
        public override string TypeString()
        {
            return "IFCTYPEPRODUCT";
        }

        #region Attribute properties (getter only)
        public ListOf_IfcRepresentationMap_1_n RepresentationMaps { get { return representationMaps; } }
        public IfcLabel Tag { get { return tag; } }
        #endregion

        #region Read and transfer content to internal model
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            string step4List;

            // The list is closed with Komma, because the tag still follows, even when this class
            // is outermost.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
                representationMaps = new ListOf_IfcRepresentationMap_1_n();
                bool last = false;
                IfcId val;
                while (!last) // Read list items until list end is reached
                {
                    // Each id is read with KommaParen, to accept a following comma or the list's
                    // closing parenthesis. Absent items are skipped.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out val, ref last))
                    {
                        representationMaps.Add(val);
                    }
                }
                rs.reader.ReadListEnd(delim);
            }

            // The switch comes after the list, because the tag and not the list ends the attribute
            // record.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out step4List))
            {
                tag = new IfcLabel(step4List);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // The outermost call opens the entity, and a false result from EntityBegin cancels the
            // whole transfer.
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString())) return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Adds the tag through TypeTransferData under the name Tag.
            TypeTransferData(ts, tag, "Tag");

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        #endregion
        #endregion
    }
}
