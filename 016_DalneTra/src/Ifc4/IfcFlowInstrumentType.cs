using DalneTra.Core;
using DalneTra.Step;
using System;

using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Adds a required PredefinedType enum after the inherited type attributes.
    /// </summary>
    public class IfcFlowInstrumentType : IfcDistributionControlElementType
    {
        /// <summary>
        /// Stays at the enum's default if parsing fails, even though the attribute is required.
        /// </summary>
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
            // Printed after the base attributes, matching the record order.
            IfcEntity.DebugEnum( predefinedType.ToString( "G" ), ref ds.firstAttrib );
            if( ds.nesting == 0 ) Console.WriteLine( ")" );
        }

		#region read methods
		
        public override string TypeString()
        {
            return "IFCFLOWINSTRUMENTTYPE";
        }
		
        public IfcFlowInstrumentTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }
		
        /// <summary>
        /// read line from step/ifc string
        /// read enum IfcFlowInstrumentTypeEnum
        /// </summary>
        /// <param name="rs"></param>
        public override void ReadStep( IfcReadStruct rs )
        {
            // Raised so the base leaves the closing paren for the enum read below.
            rs.reader.nesting++;
            base.ReadStep( rs );
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            // The enum is the last attribute, so at top level it ends with ")" rather than a
            // comma.
            if( rs.reader.nesting == 0 ) d = RStepDelimiter.KommaParen;
            string val;
            // Required: the reader is told a value must be present. An unknown name still leaves
            // the default, because TryParse only reports failure.
            if( rs.reader.ReadNextEnum( RStepOccurrence.Required, d, out val ) )
                Enum.TryParse<IfcFlowInstrumentTypeEnum>( val, out predefinedType );
        }

		#endregion

		#region write methods
		
        /// <summary>
        /// write IfcFlowInstrumentType as step string
        /// write enum IfcFlowInstrumentTypeEnum
        /// </summary>
        /// <param name="ts"></param>
        public override void TransferData( IfcTransfer ts )
        {
            // Opens the record only at the outermost level, and gives up if EntityBegin refuses
            // it.
            if( ts.nesting == 0 )
                if( !ts.EntityBegin( TypeString() ) ) return;
            // Raised so the base attributes are appended without begin or end markers.
            ts.nesting++;
            base.TransferData( ts );
            ts.nesting--;
            // NOTDEFINED is skipped only when the writer ignores unset enums.
            if( ts.IgnoreEnumsNotSet() == false || predefinedType != IfcFlowInstrumentTypeEnum.NOTDEFINED )
                ts.AddEnum( "PredefinedType", predefinedType.ToString( "G" ) );
            // Attached data and the end marker are written once, after the enum.
            if( ts.nesting == 0 )
            {
                TransferAttached( ts );
                ts.EntityEnd();
            }
        }
		
		#endregion
    }
}
