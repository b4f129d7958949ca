using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Type entity with no attributes of its own; it defers everything to the base.
    /// </summary>
    public class IfcFlowFittingType : IfcDistributionFlowElementType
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
            // At top level the debug line ends with " ... " rather than a closing paren.
            if( ds.nesting == 0 ) Console.WriteLine( " ... " );
        }
		#region read methods
		
        public override string TypeString()
        {
            return "IFCFLOWFITTINGTYPE";
        }

        /// <summary>
        /// read line from step/ifc string
        /// </summary>
        /// <param name="rs">step reader structure</param>
        public override void ReadStep( IfcReadStruct rs )
        {
            base.ReadStep( rs );
        }

		#endregion

		#region write methods
		
        /// <summary>
        /// write IfcFlowFittingType as step string
        /// </summary>
        public override void TransferData( IfcTransfer ts )
        {
            // At top level this writes nothing; it emits inherited attributes only when nested
            // inside a subtype's write.
            if( ts.nesting == 0 ) return;
            base.TransferData( ts );
        }
		
		#endregion
    }
}
