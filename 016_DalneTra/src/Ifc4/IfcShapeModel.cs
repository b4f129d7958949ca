using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// An IfcShapeModel defines a shape that lies in a Euclidean space, and can be used for visualisation purposes, as calculation model or as solid model.
    /// 
    /// HISTORY New entity in IFC Release 2.0
    /// </summary>
    public class IfcShapeModel : IfcRepresentation
    {
        // attributes, none new declared in this class

        public override void DoDebug(ref DebugStruct ds)
        {
            // Nested call keeps the base from closing the debug line.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
            {
                // This class prints an ellipsis at the outermost level instead of closing the
                // record.
                Console.WriteLine(" ... ");
            }

        }
          public override string TypeString()
        { return "IFCSHAPEMODEL"; }

        /// <summary>
        /// No attributes of its own, so reading is left entirely to the base with no change to the
        /// nesting level.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}
