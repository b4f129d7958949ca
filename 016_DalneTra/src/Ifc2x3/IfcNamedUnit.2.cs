/*
 * Holds an optional reference to dimensional exponents and a unit-type enum. It reads both from
 * STEP and resolves the reference through the database on request.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcNamedUnit : IfcEntity
	{
		IfcId dimensions;
		IfcUnitEnum unitType;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			DebugIfcId(dimensions, ref ds.firstAttrib);
			
			DebugEnum(unitType.ToString("G"), ref ds.firstAttrib);
			
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}
		
		public override string TypeString()
		{
			return "IFCNAMEDUNIT";
		}

		public IfcId Dimensions
		{
			get { return dimensions; }
		}	
		
		public IfcDimensionalExponents GetDimensions()
		{
			// Returns null when no dimensions were read or the entity found is not an
			// IfcDimensionalExponents.
			if (dimensions != null) return ifcDB.GetEntity(dimensions.DbId) as IfcDimensionalExponents;
			return null;
		}

		public IfcUnitEnum UnitType
		{
			get { return unitType; }
		}
		
		public override void ReadStep(IfcReadStruct rs)
		{
			
			RStepDelimiter del = RStepDelimiter.Komma;
			// No base attributes are read before these. The optional dimensions reference stays
			// null when it is omitted.
			ReadNextIfcId(rs,
				RStepOccurrence.Optional, 
				del,
				ref dimensions);
				

			if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
				
			string s;
			if ( rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out s))
			{
				Enum.TryParse<IfcUnitEnum>(s, out unitType);
			}
		}
	}
}
