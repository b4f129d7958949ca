/*
 * Reads, writes and debug-prints an entity that adds one optional predefined-type enum after its
 * base class's attributes. Each method handles the base class first while raising a nesting
 * counter, so only the outermost call opens and closes the entity. The enum is then handled in the
 * same position on read, write and print.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    public class IfcFlowInstrument : IfcDistributionControlElement
    {
        private IfcFlowInstrumentTypeEnum predefinedType;
		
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
            return "IFCFLOWINSTRUMENT";
        }

        /// <summary>
        /// IfcFlowInstrument line description
        /// </summary>
		
        public IfcFlowInstrumentTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }

        public override void ReadStep( IfcReadStruct rs )
        {
            rs.reader.nesting++;
            base.ReadStep( rs );
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            // Nesting is back to 0 only when this class is the concrete entity being read. In that
            // case the enum is the last attribute and closes with the parenthesis; otherwise a
            // subclass attribute follows after a comma.
            if( rs.reader.nesting == 0 ) d = RStepDelimiter.KommaParen;
            string val;
            // Enum.TryParse writes its out value even on failure, so an unknown name leaves
            // predefinedType at the enum's default value.
            if( rs.reader.ReadNextEnum( RStepOccurrence.Optional, d, out val ) )
                Enum.TryParse<IfcFlowInstrumentTypeEnum>( val, out predefinedType );
        }

		#endregion

		#region write methods
		
        /// <summary>
        /// write IfcFlowInstrument as step string
        /// </summary>
        public override void TransferData( IfcTransfer ts )
        {
            if( ts.nesting == 0 )
                if( !ts.EntityBegin( TypeString() ) ) return;
            ts.nesting++;
            base.TransferData( ts );
            ts.nesting--;
            // A NOTDEFINED value is skipped only while IgnoreEnumsNotSet is true; any other value
            // is always written.
            if( ts.IgnoreEnumsNotSet() == false || predefinedType != IfcFlowInstrumentTypeEnum.NOTDEFINED )
                ts.AddEnum( "PredefinedType", predefinedType.ToString( "G" ) );
            if( ts.nesting == 0 )
            {
                TransferAttached( ts );
                ts.EntityEnd();
            }
        }
		
		#endregion
    }
}
