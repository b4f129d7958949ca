using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Entity with no attributes of its own; all reading, writing and debug output go through the
    /// base chain.
    /// </summary>
    public class IfcFlowController : IfcDistributionFlowElement
    {
        /// <summary>
        /// Display content of entity as text 
        /// debug sample formatting of the entity with relevant contents
        /// used in Examples and Tests only...
        /// </summary>
        /// <param name="ds">debug display structure</param>
        public override void DoDebug( ref IfcEntity.DebugStruct ds )
        {
            // Raising nesting makes the base print its attributes without closing the line, so
            // only the outermost call adds the closing paren.
            ds.nesting++;
            base.DoDebug( ref ds );
            ds.nesting--;
            // Zero means this is the concrete entity being printed, so it owns the closing paren.
            if( ds.nesting == 0 ) Console.WriteLine( ")" );
        }
		
		#region read methods
		
        public override string TypeString()
        {
            return "IFCFLOWCONTROLLER";
        }

        /// <summary>
        /// IfcFlowController line description
        /// </summary>
        public override void ReadStep( IfcReadStruct rs )
        {
            base.ReadStep( rs );
        }

		#endregion

		#region write methods
		
        /// <summary>
        /// write IfcFlowController as step string
        /// </summary>
        public override void TransferData( IfcTransfer ts )
        {
            // Only the outermost call opens the record; a false EntityBegin means nothing is
            // written for this entity.
            if( ts.nesting == 0 )
                if( !ts.EntityBegin( TypeString() ) ) return;
            // Raised so the base appends attributes instead of opening or closing the record
            // itself.
            ts.nesting++;
            base.TransferData( ts );
            ts.nesting--;
            // Attached data and the record end are written once, by the outermost call, after all
            // attributes.
            if( ts.nesting == 0 )
            {
                TransferAttached( ts );
                ts.EntityEnd();
            }
        }
		
		#endregion
    }
}
