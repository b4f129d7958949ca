using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Type entity with no attributes of its own.
    /// </summary>
    public class IfcFlowSegmentType : IfcDistributionFlowElementType
    {
        /// <summary>
        /// Display content of entity as text 
        /// debug sample formatting of the entity with relevant contents
        /// used in Examples and Tests only...
        /// </summary>
        /// <param name="ds">debug display structure</param>
        public override void DoDebug( ref IfcEntity.DebugStruct ds )
        {
            ds.nesting++;
            base.DoDebug( ref ds );
            ds.nesting--;
            // At top level the debug line ends with " ... " rather than ")".
            if( ds.nesting == 0 ) Console.WriteLine( " ... " );
        }
		#region read methods
		
        public override string TypeString()
        {
            return "IFCFLOWSEGMENTTYPE";
        }

        /// <summary>
        /// read line from step/ifc string
        /// sample: #891= IFCFLOWSEGMENTTYPE();
        /// </summary>
        /// <param name="rs">step reader structure</param>
        public override void ReadStep( IfcReadStruct rs )
        {
            // Delegates fully to the base; this class reads no attributes of its own.
            base.ReadStep( rs );
        }

		#endregion

		#region write methods
		
        /// <summary>
        /// write IfcFlowSegmentType as step string
        /// sample: #891= IFCFLOWSEGMENTTYPE();
        /// </summary>
        public override void TransferData( IfcTransfer ts )
        {
            // At top level nothing is written; output happens only when a subtype calls in with
            // nesting above zero.
            if( ts.nesting == 0 ) return;
            base.TransferData( ts );
        }
		
		#endregion
    }
}
