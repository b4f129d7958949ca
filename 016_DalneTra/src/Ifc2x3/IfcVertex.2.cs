using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// <p>IfcVertex is the topological construct corresponding to a point.</p>
    /// <p>NOTE The exact 3D coordinates of a loop vertex are defined by the underlying geometry.</p>
    /// </summary>

    public class IfcVertex : IfcTopologicalRepresentationItem
    {
        
        /// <summary>
        /// IfcVertex adds no attributes; it only passes the call on and closes the dump line at the
        /// top level.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
    			Console.WriteLine(")");
        }

        public override String TypeString()  { return "IFCVERTEX"; }

        // SELECT list for attributes

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}
