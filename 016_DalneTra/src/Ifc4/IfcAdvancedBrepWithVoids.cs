/*
 * Extends the advanced brep with a required list of closed-shell ids. ReadStep reads the base
 * attributes under raised nesting and then the id list. DoDebug prints the inherited attributes,
 * then the ids inside their own parentheses.
 */
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using System;

namespace DalneTra.Ifc4
{
    public class IfcAdvancedBrepWithVoids : IfcAdvancedBrep
    {
        /// <summary>
        /// Stays null unless ReadListBegin reports a list.
        /// </summary>
        private SetOf_IfcClosedShell_1_n voids;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // A separate first flag places separators between the ids, apart from the attribute
            // separator kept in ds.firstAttrib.
            bool first = true;
            if (DebugListOpen(Voids, ref ds.firstAttrib))
            {
                foreach (IfcId id in Voids)
                {
                    DebugIfcId(id, ref first);
                }
                // This closes the id list, not the record.
                Console.Write(")");
            }
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override String TypeString() { return "IFCADVANCEDBREPWITHVOIDS"; }
        public SetOf_IfcClosedShell_1_n Voids
        {
            get
            {
                return voids;
            }
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                voids = new SetOf_IfcClosedShell_1_n();
                // ReadIfcId sets loop to true at the list's end; ids it does not return are
                // skipped without stopping.
                bool loop = false;
                while (!loop)
                {
                    IfcId id;
                    if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref loop))
                    {
                        voids.Add(id);
                    }
                }
                // The list's own close uses the delimiter chosen by nesting, KommaParen only at
                // the outermost level.
                rs.reader.ReadListEnd(delimiter);
            }
        }
    }
}
