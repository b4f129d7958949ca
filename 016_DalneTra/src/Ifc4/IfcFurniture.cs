using DalneTra.Core;
using DalneTra.Step;
using System;

using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Adds an optional PredefinedType enum after the IfcFurnishingElement attributes.
    /// </summary>
    public class IfcFurniture : IfcFurnishingElement
    {
        /// <summary>
        /// Keeps the enum's default when the value is absent or unparsable.
        /// </summary>
        private IfcFurnitureTypeEnum predefinedType;
		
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
            return "IFCFURNITURE";
        }

        public IfcFurnitureTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }

        /// <summary>
        /// read line from step/ifc string
        /// read enum IfcFurnitureTypeEnum
        /// </summary>
        /// <param name="rs"></param>
        public override void ReadStep( IfcReadStruct rs )
        {
            // Raised so the base leaves the closing paren for the enum read below.
            rs.reader.nesting++;
            base.ReadStep( rs );
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            // The enum is last, so at top level it is followed by ")".
            if( rs.reader.nesting == 0 ) d = RStepDelimiter.KommaParen;
            string val;
            // An absent value is accepted, and a failed parse keeps the default.
            if( rs.reader.ReadNextEnum( RStepOccurrence.Optional, d, out val ) )
                Enum.TryParse<IfcFurnitureTypeEnum>( val, out predefinedType );
        }

		#endregion

		#region write methods
		
        /// <summary>
        /// write IfcFurniture as step string
        /// write enum IfcFurnitureTypeEnum
        /// </summary>
        public override void TransferData( IfcTransfer ts )
        {
            // Only the outermost call opens the record, and it stops if EntityBegin returns false.
            if( ts.nesting == 0 )
                if( !ts.EntityBegin( TypeString() ) ) return;
            // Raised so IfcFurnishingElement appends its attributes without closing the record.
            ts.nesting++;
            base.TransferData( ts );
            ts.nesting--;
            // NOTDEFINED is omitted only when the writer ignores unset enums.
            if( ts.IgnoreEnumsNotSet() == false || predefinedType != IfcFurnitureTypeEnum.NOTDEFINED )
                ts.AddEnum( "PredefinedType", predefinedType.ToString( "G" ) );
            // The record ends after the enum, at the outermost level only.
            if( ts.nesting == 0 )
            {
                TransferAttached( ts );
                ts.EntityEnd();
            }
        }
		
		#endregion
    }
}
