using DalneTra.Core;
using DalneTra.Step;
using System;

using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Adds a required PredefinedType enum after the inherited type attributes.
    /// </summary>
    public class IfcFootingType : IfcBuiltElementType
    {
        /// <summary>
        /// Keeps the enum's default when parsing fails.
        /// </summary>
        private IfcFootingTypeEnum predefinedType;
		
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
            return "IFCFOOTINGTYPE";
        }

        public IfcFootingTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }
		
        /// <summary>
        /// read line from step/ifc string
        /// read enum IfcFootingTypeEnum
        /// </summary>
        /// <param name="rs"></param>
        public override void ReadStep( IfcReadStruct rs )
        {
            // Raised so the base reads its attributes without taking the closing paren.
            rs.reader.nesting++;
            base.ReadStep( rs );
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            // The enum ends the record, so at top level its delimiter is ")".
            if( rs.reader.nesting == 0 ) d = RStepDelimiter.KommaParen;
            string val;
            // Required: the reader expects a value here. An unknown name still leaves the default,
            // because TryParse only reports failure.
            if( rs.reader.ReadNextEnum( RStepOccurrence.Required, d, out val ) )
                Enum.TryParse<IfcFootingTypeEnum>( val, out predefinedType );
        }

		#endregion

		#region write methods
		
        /// <summary>
        /// write IfcFootingType as step string
        /// write enum IfcFootingTypeEnum
        /// </summary>
        /// <param name="ts"></param>
        public override void TransferData( IfcTransfer ts )
        {
            // Only the outermost call opens the record, and it stops if EntityBegin returns false.
            if( ts.nesting == 0 )
                if( !ts.EntityBegin( TypeString() ) ) return;
            // Raised so the base only appends attributes, without its own begin or end.
            ts.nesting++;
            base.TransferData( ts );
            ts.nesting--;
            // Writes NOTDEFINED unless the writer is set to skip unset enums.
            if( ts.IgnoreEnumsNotSet() == false || predefinedType != IfcFootingTypeEnum.NOTDEFINED )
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
