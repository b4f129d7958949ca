using DalneTra.Core;
using DalneTra.Step;
using System;

using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Unlike its base type, this writes a full record at top level, followed by the required enum.
    /// </summary>
    public class IfcFlowMeterType : IfcFlowControllerType
    {
        /// <summary>
        /// Keeps its default when parsing fails.
        /// </summary>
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
            // Printed after the base attributes, matching the record order.
            IfcEntity.DebugEnum( predefinedType.ToString( "G" ), ref ds.firstAttrib );
            if( ds.nesting == 0 ) Console.WriteLine( ")" );
        }

		#region read methods

        public override string TypeString()
        {
            return "IFCFLOWMETERTYPE";
        }

        public IfcFlowMeterTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }

        /// <summary>
        /// read line from step/ifc string
        /// read enum IfcFlowMeterTypeEnum 
        /// </summary>
        /// <param name="rs">step reader structure</param>
        public override void ReadStep( IfcReadStruct rs )
        {
            // Raised so the base reads its attributes without taking the closing paren.
            rs.reader.nesting++;
            base.ReadStep( rs );
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            // The enum is last, so at top level it is followed by ")".
            if( rs.reader.nesting == 0 ) d = RStepDelimiter.KommaParen;
            string val;
            // Required: the reader expects a value here. An unknown name still leaves the default.
            if( rs.reader.ReadNextEnum( RStepOccurrence.Required, d, out val ) )
                Enum.TryParse<IfcFlowMeterTypeEnum>( val, out predefinedType );
        }

		#endregion

		#region write methods
		
        /// <summary>
        /// write IfcFlowMeterType as step string
        /// write enum IfcFlowMeterTypeEnum
        /// </summary>
        public override void TransferData( IfcTransfer ts )
        {
            // This opens the record itself, because the base type writes nothing at top level.
            if( ts.nesting == 0 )
                if( !ts.EntityBegin( TypeString() ) ) return;
            // With nesting raised, IfcFlowControllerType passes its attributes through instead of
            // returning early.
            ts.nesting++;
            base.TransferData( ts );
            ts.nesting--;
            // NOTDEFINED is omitted only when the writer ignores unset enums.
            if( ts.IgnoreEnumsNotSet() == false || predefinedType != IfcFlowMeterTypeEnum.NOTDEFINED )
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
