/*
 * Reads, writes and debug-prints an entity that adds an optional predefined-type enum to
 * IfcFlowController. Each method passes through IfcFlowController with the nesting counter raised,
 * which stops that class from opening, closing or bracketing the entity itself. The enum is then
 * handled last, in the same order on read, write and print.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    public class IfcFlowMeter : IfcFlowController
    {
        private IfcFlowMeterTypeEnum predefinedType;
		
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
            IfcEntity.DebugEnum( predefinedType.ToString( "G" ), ref ds.firstAttrib );
            if( ds.nesting == 0 ) Console.WriteLine( ")" );
        }

		#region read methods
		
        public override string TypeString()
        {
            return "IFCFLOWMETER";
        }

        /// <summary>
        /// IfcFlowMeter line description
        /// </summary>
        public IfcFlowMeterTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }

        public override void ReadStep( IfcReadStruct rs )
        {
            rs.reader.nesting++;
            base.ReadStep( rs );
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            // Example: reading a top-level IfcFlowMeter raises nesting from 0 to 1 and lowers it
            // back to 0, so KommaParen is chosen. A subclass reading through here leaves nesting
            // at 1, so Komma is chosen.
            if( rs.reader.nesting == 0 ) d = RStepDelimiter.KommaParen;
            string val;
            if( rs.reader.ReadNextEnum( RStepOccurrence.Optional, d, out val ) )
                Enum.TryParse<IfcFlowMeterTypeEnum>( val, out predefinedType );
        }

		#endregion

		#region write methods
		
        /// <summary>
        /// write IfcFlowMeter as step string
        /// </summary>
        public override void TransferData( IfcTransfer ts )
        {
            // IfcFlowController's TransferData sees nesting above 0 here and skips its own
            // EntityBegin, so the entity is opened only once.
            if( ts.nesting == 0 )
                if( !ts.EntityBegin( TypeString() ) ) return;
            ts.nesting++;
            base.TransferData( ts );
            ts.nesting--;
            if( ts.IgnoreEnumsNotSet() == false || predefinedType != IfcFlowMeterTypeEnum.NOTDEFINED )
                ts.AddEnum( "PredefinedType", predefinedType.ToString( "G" ) );
            if( ts.nesting == 0 )
            {
                // Attached data and EntityEnd come after the enum, so PredefinedType stays inside
                // the entity.
                TransferAttached( ts );
                ts.EntityEnd();
            }
        }
		
		#endregion
    }
}
