using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Entity with no attributes of its own; it relies entirely on the base chain.
    /// </summary>
    public class IfcFlowMovingDevice : IfcDistributionFlowElement
    {
        /// <summary>
        /// Display content of entity as text 
        /// debug sample formatting of the entity with relevant contents
        /// used in Examples and Tests only...
        /// </summary>
        /// <param name="ds">debug display structure</param>
        public override void DoDebug( ref IfcEntity.DebugStruct ds )
        {
            // Raising nesting stops the base from closing the debug line; only the outermost call
            // prints ")".
            ds.nesting++;
            base.DoDebug( ref ds );
            ds.nesting--;
            if( ds.nesting == 0 ) Console.WriteLine( ")" );
        }
		
		#region read methods
		
        public override string TypeString()
        {
            return "IFCFLOWMOVINGDEVICE";
        }

        /// <summary>
        /// IfcFlowMovingDevice line description
        /// </summary>
		
        public override void ReadStep( IfcReadStruct rs )
        {
            base.ReadStep( rs );
        }

		#endregion

		#region write methods
		
        /// <summary>
        /// write IfcFlowMovingDevice as step string
        /// </summary>
        public override void TransferData( IfcTransfer ts )
        {
            // Only the outermost call opens the record, and it stops if EntityBegin returns false.
            if( ts.nesting == 0 )
                if( !ts.EntityBegin( TypeString() ) ) return;
            // Raised so the base only appends attributes, without its own begin or end.
            ts.nesting++;
            base.TransferData( ts );
            ts.nesting--;
            // Attached data and the end marker are written once, by the outermost call.
            if( ts.nesting == 0 )
            {
                TransferAttached( ts );
                ts.EntityEnd();
            }
        }
		
		#endregion
    }
}
