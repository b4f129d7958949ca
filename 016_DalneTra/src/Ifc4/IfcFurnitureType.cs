/*
 * Reads, writes and debug-prints a type entity that adds two enums, AssemblyPlace and then
 * PredefinedType, after its base class's attributes. Each method runs the base class first with
 * the nesting counter raised, then handles the two enums in a fixed order. That order has to be
 * the same in ReadStep, TransferData and DoDebug.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    public class IfcFurnitureType : IfcFurnishingElementType
    {
        /// <summary>
        /// Read as a required attribute, while predefinedType is optional; a failed parse leaves
        /// either field at the enum's default.
        /// </summary>
        private IfcAssemblyPlaceEnum assemblyPlace;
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
            IfcEntity.DebugEnum( assemblyPlace.ToString( "G" ), ref ds.firstAttrib );
            IfcEntity.DebugEnum( predefinedType.ToString( "G" ), ref ds.firstAttrib );
            if( ds.nesting == 0 ) Console.WriteLine( ")" );
        }

		#region read methods
		
        public override string TypeString()
        {
            return "IFCFURNITURETYPE";
        }
		
        public IfcAssemblyPlaceEnum AssemblyPlace
        {
            get { return assemblyPlace; }
        }

        public IfcFurnitureTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }

        /// <summary>
        /// read line from step/ifc string   
        /// read enum IfcFurnitureTypeEnum, IfcAssemblyPlaceEnum
        /// </summary>
        /// <param name="rs"></param>
        public override void ReadStep( IfcReadStruct rs )
        {
            rs.reader.nesting++;
            base.ReadStep( rs );
            rs.reader.nesting--;
            // AssemblyPlace is never the last attribute, so it is always read up to a comma,
            // whatever the nesting.
            RStepDelimiter d = RStepDelimiter.Komma;
            string val;
            if( rs.reader.ReadNextEnum( RStepOccurrence.Required, d, out val ) )
                Enum.TryParse<IfcAssemblyPlaceEnum>( val, out assemblyPlace );
            // Only the second enum can end the entity. Example: at nesting 0 it is read up to the
            // closing parenthesis; under a subclass it is read up to a comma.
            if( rs.reader.nesting == 0 ) d = RStepDelimiter.KommaParen;
            if( rs.reader.ReadNextEnum( RStepOccurrence.Optional, d, out val ) )
                Enum.TryParse<IfcFurnitureTypeEnum>( val, out predefinedType );
        }

		#endregion

		#region write methods
		
        /// <summary>  
        /// write IfcFurnitureType as step string
        /// write enum IfcFurnitureTypeEnum, IfcAssemblyPlaceEnum
        /// </summary>
        public override void TransferData( IfcTransfer ts )
        {
            if( ts.nesting == 0 )
                if( !ts.EntityBegin( TypeString() ) ) return;
            ts.nesting++;
            base.TransferData( ts );
            ts.nesting--;
            // Each enum is checked on its own, so a NOTDEFINED AssemblyPlace can be skipped while
            // PredefinedType is still written.
            if( ts.IgnoreEnumsNotSet() == false || assemblyPlace != IfcAssemblyPlaceEnum.NOTDEFINED )
                ts.AddEnum( "AssemblyPlace", assemblyPlace.ToString( "G" ) );
            if( ts.IgnoreEnumsNotSet() == false || predefinedType != IfcFurnitureTypeEnum.NOTDEFINED )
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
