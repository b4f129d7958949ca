/*
 * Links a subedge to its required parent edge by database id, adding that id after the inherited
 * edge attributes when reading STEP and printing debug output.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/* ENTITY IfcSubedge
  SUBTYPE OF (IfcEdge);
    ParentEdge : IfcEdge;
  END_ENTITY; */

    public class IfcSubedge : IfcEdge
    {
        /// <summary>
        /// Held as an id and resolved to an IfcEdge only when GetParentEdge is called.
        /// </summary>
        IfcId parentEdge;

        #region DO DEBUG
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(parentEdge, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
                return;
            }
        }

        #endregion

        #region Type string
        public override string TypeString()
        {
            return "IFCSUBEDGE";
        }

        #endregion

        #region Getting Attributes
        public IfcId ParentEdge => parentEdge;
        /// <summary>
        /// Returns null for a missing id, or for an entity that is not an edge.
        /// </summary>
        public IfcEdge GetParentEdge()
        {
            return parentEdge != null ? ifcDB.GetEntity(parentEdge.DbId) as IfcEdge : null;
        }

        #endregion

        #region Read Step data
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The parent edge is the last attribute, so it takes the closing delimiter at nesting
            // 0.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref parentEdge);
        }
        #endregion

    }
}
