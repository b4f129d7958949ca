/*
 * Defines the crew resource occurrence and type entities, each adding one PredefinedType enum on
 * top of its base class. Both classes read the enum as their final STEP attribute, print it in
 * debug output and write it through IfcTransfer. The occurrence reads the enum as optional and the
 * type reads it as required; otherwise the two classes go through the same steps.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;



namespace DalneTra.Ifc4
{
	//ENTITY IfcCrewResource
	public class IfcCrewResource : IfcConstructionResource
	{
		IfcCrewResourceTypeEnum predefinedType;

		/* debug */

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			//IfcCrewResourceTypeEnum
			IfcEntity.DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);
						
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/* interface */
		
		//TypeString
		public override string TypeString()
		{
			return "IFCCREWRESOURCE";
		}
		
		
		public IfcCrewResourceTypeEnum PredefinedType { get { return predefinedType; } }
		
		
		/* read support */
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			// The enum is this class's only attribute, so the delimiter is chosen before reading
			// it: KommaParen when this is the outermost ReadStep, and Komma when it runs as the
			// base of a subclass.
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			
			string val;
			bool b;
			//predefinedType				= IfcCrewResourceTypeEnum
			b = rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out val);
			// Enum.TryParse without an ignoreCase argument is case-sensitive, and on failure it
			// sets predefinedType to the enum's default value, so an unrecognised token overwrites
			// any earlier value.
			if (b)
				Enum.TryParse(val, out this.predefinedType);
		}		

		/* transfer */
		
		public override void TransferData(IfcTransfer ts)
		{
			// Only the outermost call opens the entity. If EntityBegin returns false, the method
			// returns before any attribute, attached data or EntityEnd is written.
			if (ts.nesting == 0)
			{
				if (!ts.EntityBegin(TypeString()))
					return; 
			}
			
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			
			// With IgnoreEnumsNotSet true, a NOTDEFINED value is dropped and any other value is
			// written by name; with it false, every value is written.
			if (!ts.IgnoreEnumsNotSet() || this.predefinedType != IfcCrewResourceTypeEnum.NOTDEFINED)
				ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
			
			if (ts.nesting == 0)
			{
				// Attached data and EntityEnd come last and only at nesting 0, so the base classes
				// called above add their attributes to the same open entity.
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	//ENTITY IfcCrewResourceType
	public class IfcCrewResourceType : IfcConstructionResourceType
	{
		IfcCrewResourceTypeEnum predefinedType;

		/* debug */

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			//IfcCrewResourceTypeEnum
			IfcEntity.DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);
						
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/* interface */
		
		//TypeString
		public override string TypeString()
		{
			return "IFCCREWRESOURCETYPE";
		}
		
		
		public IfcCrewResourceTypeEnum PredefinedType { get { return predefinedType; } }
		
		
		/* read support */
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			
			string val;
			bool b;
			//predefinedType				= IfcCrewResourceTypeEnum
			b = rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out val);
			// Unlike IfcCrewResource, the type reads PredefinedType as required; a failed parse
			// still resets it to the enum default.
			if (b)
				Enum.TryParse(val, out this.predefinedType);
		}		

		/* transfer */
		
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
			{
				if (!ts.EntityBegin(TypeString()))
					return; 
			}
			
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			
			if (!ts.IgnoreEnumsNotSet() || this.predefinedType != IfcCrewResourceTypeEnum.NOTDEFINED)
				ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
			
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
