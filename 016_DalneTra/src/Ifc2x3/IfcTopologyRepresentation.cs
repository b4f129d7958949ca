using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// IfcTopologyRepresentation
    /// Definition from IAI: The topology representation assigns a set of topological items into a representation content in a certain geometric representation context. A topology representation is used to represent shape without an associated geometric model. It depicts relations between entities. Adjacency is used to denote the boundary surfaces of a region within an arbitrary partition of space. Connectivity describes the connections of wires within a plane, and the boundaries of wires. 
    /// </summary>
    public class IfcTopologyRepresentation : IfcShapeModel
    {
        #region Attribut properties

        #endregion

        #region Inverse properties

        #endregion

        #region Base functions

        /// <summary>
        /// DoDebug
        /// </summary>
        /// <param name="ds"></param>
        public override void DoDebug(ref DebugStruct ds)
        {
            // No own attributes exist, so printing is done by IfcShapeModel and only the outermost
            // level ends the line.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        /// <summary>
        /// TypeString
        /// </summary>
        /// <returns></returns>
        public override string TypeString()
        {
            return "IFCTOPOLOGYREPRESENTATION";
        }
        #endregion

        #region FromStep
        /// <summary>
        /// ReadStep
        /// </summary>
        /// <param name="rs"></param>
        public override void ReadStep(IfcReadStruct rs)
        {
            // All attributes are read by IfcShapeModel.
            base.ReadStep(rs);
        }
        #endregion
    }
}
