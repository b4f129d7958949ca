using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// IfcTopologicalRepresentationItem
    /// Definition from IAI: Any representation item that is part of a topological representation.
    /// </summary>
    public class IfcTopologicalRepresentationItem : IfcRepresentationItem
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
            // This class adds no attributes of its own; it only passes the nesting on so that the
            // subclass prints the closing marker.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(" ... ");
            }
        }

        /// <summary>
        /// TypeString
        /// </summary>
        /// <returns></returns>
        public override string TypeString()
        {
            return "IFCTOPOLOGICALREPRESENTATIONITEM";
        }
        #endregion

        #region FromStep
        /// <summary>
        /// ReadStep
        /// </summary>
        /// <param name="rs"></param>
        public override void ReadStep(IfcReadStruct rs)
        {
            // No own attributes exist, so reading is done entirely by the base class.
            base.ReadStep(rs);
        }
        #endregion
    }
}
