/*
 * A face defined by a required set of face bound references, read after the topological
 * representation item base. Its one list is the final attribute, so the list's trailing delimiter
 * is chosen by nesting. IfcFaceSurface extends it with two more attributes read after this list.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcFace : IfcTopologicalRepresentationItem
    {
        private SetOf_IfcFaceBound_1_n bounds;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // A separate flag so separators between ids inside the list are tracked apart from the
            // outer attribute separators.
            bool firstAttrib = true;
            if (IfcEntity.DebugListOpen(Bounds, ref ds.firstAttrib))
            {
                foreach (IfcId elemId in Bounds)
                {
                    DebugIfcId(elemId, ref firstAttrib);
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
            return "IFCFACE";
        }

        public SetOf_IfcFaceBound_1_n Bounds
        {
            get { return bounds; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // When IfcFaceSurface reads through here, nesting is 1, so the list is followed by a
            // comma instead of closing the record.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                // Created only if the list opens, and otherwise bounds keeps its prior value.
                bounds = new SetOf_IfcFaceBound_1_n();
                bool listEnd = false;
                while (!listEnd)
                {
                    IfcId item;
                    // Items always use the comma-or-parenthesis delimiter, since the last bound is
                    // followed by the list's own closing parenthesis. Unread items are not added.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref listEnd))
                    {
                        bounds.Add(item);
                    }
                }
                // Consumes the delimiter after the list, which closes the record at top level.
                rs.reader.ReadListEnd(delimiter);
            }
        }
    }
}
