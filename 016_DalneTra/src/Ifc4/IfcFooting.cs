using DalneTra.Core;
using DalneTra.Step;
using System;

using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Adds an optional PredefinedType enum after the inherited attributes.
    /// </summary>
    public class IfcFooting : IfcBuiltElement
    {
        /// <summary>
        /// Keeps the enum's default when the value is absent or unparsable.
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
            // Printed after the base attributes to keep the record order.
            IfcEntity.DebugEnum( predefinedType.ToString( "G" ), ref ds.firstAttrib );
            if( ds.nesting == 0 ) Console.WriteLine( ")" );
        }

		#region read methods
		
        public override string TypeString()
        {
            return "IFCFOOTING";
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
            // Raised so the base leaves the closing paren for the enum read below.
            rs.reader.nesting++;
            base.ReadStep( rs );
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            // The enum is the last attribute, so at top level it is followed by ")" rather than a
            // comma.
            if( rs.reader.nesting == 0 ) d = RStepDelimiter.KommaParen;
            string val;
            // Optional: a missing value is accepted, and a failed parse keeps the default.
            if( rs.reader.ReadNextEnum( RStepOccurrence.Optional, d, out val ) )
                Enum.TryParse<IfcFootingTypeEnum>( val, out predefinedType );
        }

		#endregion

		#region write methods
		
        /// <summary>
        /// write IfcFooting as step string
        /// write enum IfcFootingTypeEnum
        /// </summary>
        /// <param name="ts"></param>
        public override void TransferData( IfcTransfer ts )
        {
            // The record is opened only by the outermost call, and only if EntityBegin succeeds.
            if( ts.nesting == 0 )
                if( !ts.EntityBegin( TypeString() ) ) return;
            // Raised so the base attributes are appended without begin or end markers.
            ts.nesting++;
            base.TransferData( ts );
            ts.nesting--;
            // NOTDEFINED is skipped only when the writer ignores unset enums; otherwise it is
            // written.
            if( ts.IgnoreEnumsNotSet() == false || predefinedType != IfcFootingTypeEnum.NOTDEFINED )
                ts.AddEnum( "PredefinedType", predefinedType.ToString( "G" ) );
            // The end marker follows the enum so the enum stays inside the record.
            if( ts.nesting == 0 )
            {
                TransferAttached( ts );
                ts.EntityEnd();
            }
        }
		
		#endregion
    }
}
