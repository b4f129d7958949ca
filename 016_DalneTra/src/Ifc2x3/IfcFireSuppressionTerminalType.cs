/*
 * Fire suppression terminal type that adds one PredefinedType enum after the inherited attributes.
 * ReadStep, DoDebug and TransferData each handle that enum after the base attributes.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 
{
	public class IfcFireSuppressionTerminalType : IfcFlowTerminalType						// entity definition
	{
		private IfcFireSuppressionTerminalTypeEnum predefinedType;						// attribute 'PredefinedType'

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if(ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return ("IFCFIRESUPPRESSIONTERMINALTYPE");
		}

		public IfcFireSuppressionTerminalTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep (rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
		string item;
			// An unrecognised enum name does not throw: Enum.TryParse sets the field to the enum's
			// zero value.
			if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out item))
				Enum.TryParse(item, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// The entity record is opened only at nesting 0. The base is then called with nesting
			// raised, so it contributes attributes without opening a record of its own.
			if(ts.nesting == 0) { if(!ts.EntityBegin(TypeString())) return; }
			ts.nesting++; base.TransferData(ts); ts.nesting--;
			// NOTDEFINED is skipped only when the transfer asks to ignore enums that are not set.
			if(!ts.IgnoreEnumsNotSet() || predefinedType != IfcFireSuppressionTerminalTypeEnum.NOTDEFINED) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if(ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
		}
	}
}
