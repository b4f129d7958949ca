/*
 * Adds a predefined occupant-type enum to an actor. The enum is read after the actor's attributes,
 * printed, and transferred as PredefinedType.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcOccupant : IfcActor
	{
		IfcOccupantTypeEnum predefinedType;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		
		public override string TypeString()
		{
			return "IFCOCCUPANT";
		}

		public IfcOccupantTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}
		
		public override void ReadStep(IfcReadStruct rs)
		{
			// Raising nesting around the base read makes the base's final attribute end at a
			// comma, because this class still has one more attribute to read.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			RStepDelimiter del = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
				
			string s;
			if ( rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out s))
			{
				Enum.TryParse<IfcOccupantTypeEnum>(s, out predefinedType);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) return; }
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			// The enum is written unless the target ignores unset enums and the value is zero.
			if ((!ts.IgnoreEnumsNotSet() || (this.predefinedType != 0)))
				ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));

			if (ts.nesting == 0)
			{
				this.TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
