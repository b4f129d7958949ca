using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Entity with no attributes of its own; all reading, writing and debug output go through the
    /// base chain.
    /// </summary>
    public class IfcFlowFitting : IfcDistributionFlowElement
    {
        /// <summary>
        /// Display content of entity as text 
        /// debug sample formatting of the entity with relevant contents
        /// used in Examples and Tests only...
        /// </summary>
        /// <param name="ds">debug display structure</param>
        public override void DoDebug( ref IfcEntity.DebugStruct ds )
        {
            // Raising nesting keeps the base from closing the debug line, so only the outermost
            // call adds ")".
            ds.nesting++;
            base.DoDebug( ref ds );
            ds.nesting--;
            if( ds.nesting == 0 ) Console.WriteLine( ")" );
        }
		#region read methods
		
        public override string TypeString()
        {
            return "IFCFLOWFITTING";
        }

        /// <summary>
        /// IfcFlowFitting line description
        /// </summary>
		
        public override void ReadStep( IfcReadStruct rs )
        {
            base.ReadStep( rs );
        }

		#endregion

		#region write methods
		
        /// <summary>
        /// write IfcFlowFitting as step string
        /// </summary>
        public override void TransferData( IfcTransfer ts )
        {
            // Only the outermost call opens the record; if EntityBegin fails, nothing at all is
            // written.
            if( ts.nesting == 0 )
                if( !ts.EntityBegin( TypeString() ) ) return;
            // Raised so the base only appends attributes and leaves begin and end to this call.
            ts.nesting++;
            base.TransferData( ts );
            ts.nesting--;
            // Attached data and the end marker come last, and only from the outermost call.
            if( ts.nesting == 0 )
            {
                TransferAttached( ts );
                ts.EntityEnd();
            }
        }
		
		#endregion
    }
}
