/*
 * Reads and prints a subedge, which adds a required reference to a parent edge after the
 * attributes of its edge base class. The base is read and printed first, with the nesting counter
 * raised.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcSubedge : IfcEdge
    {
        private IfcId parentEdge = null;
        public IfcId ParentEdge { get { return parentEdge; } }
        /// <summary>
        /// Resolves the id through the entity database. Returns null when no id was read or when
        /// the entity is not an IfcEdge.
        /// </summary>
        public IfcEdge GetParentEdge() { return (parentEdge == null) ? null : ifcDB.GetEntity(parentEdge.DbId) as IfcEdge; }

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(parentEdge, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCSUBEDGE"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // last parameter
            RStepDelimiter delim = RStepDelimiter.Komma;
            // At nesting zero the parent edge ends the record, so only there is KommaParen used.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            ReadNextIfcId(rs,
                RStepOccurrence.Required,
                delim,
                ref parentEdge);

        }
    }
}
