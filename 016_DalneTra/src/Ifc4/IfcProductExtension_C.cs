/*
 * Defines curtain wall occurrence and type entities that each add one PredefinedType enum after
 * their base attributes. The enum is read as the last STEP attribute, printed by DoDebug and
 * written by TransferData, which opens and closes the entity only at the outermost level. The
 * occurrence reads the enum as optional and the type reads it as required.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;



namespace DalneTra.Ifc4
{
	//ENTITY IfcCurtainWall
	public class IfcCurtainWall : IfcBuiltElement
	{
		IfcCurtainWallTypeEnum predefinedType;

		/* debug */

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			// Nesting is raised around the base call so that only this outermost call prints the
			// closing ")" and the newline.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			//IfcCurtainWallTypeEnum
			IfcEntity.DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);
						
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/* interface */
		
		//TypeString
		public override string TypeString()
		{
			return "IFCCURTAINWALL";
		}
		
		
		public IfcCurtainWallTypeEnum PredefinedType { get { return predefinedType; } }
		
		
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
			//predefinedType				= IfcCurtainWallTypeEnum
			b = rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out val);
			// A token that does not exactly match an enum member name makes TryParse fail and
			// resets predefinedType to the enum's default value.
			if (b)
				Enum.TryParse(val, out this.predefinedType);
		}		

		/* transfer */
		
		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
			{
				// When EntityBegin declines the entity, none of it is written, not even the base
				// attributes.
				if (!ts.EntityBegin(TypeString()))
					return; 
			}
			
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			
			// With IgnoreEnumsNotSet on, a NOTDEFINED value is omitted. Any other value, or any
			// value when the setting is off, is written by name.
			if (!ts.IgnoreEnumsNotSet() || this.predefinedType != IfcCurtainWallTypeEnum.NOTDEFINED)
				ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
			
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

	//ENTITY IfcCurtainWallType
	public class IfcCurtainWallType : IfcBuiltElementType
	{
		IfcCurtainWallTypeEnum predefinedType;

		/* debug */

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			//IfcCurtainWallTypeEnum
			IfcEntity.DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);
						
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/* interface */
		
		//TypeString
		public override string TypeString()
		{
			return "IFCCURTAINWALLTYPE";
		}
		
		
		public IfcCurtainWallTypeEnum PredefinedType { get { return predefinedType; } }
		
		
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
			//predefinedType				= IfcCurtainWallTypeEnum
			b = rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out val);
			// The type variant reads the enum as required, whereas IfcCurtainWall reads it as
			// optional.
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
			
			if (!ts.IgnoreEnumsNotSet() || this.predefinedType != IfcCurtainWallTypeEnum.NOTDEFINED)
				ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
			
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
