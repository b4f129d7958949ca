/*
 * Fan type entity that adds one PredefinedType enum after the inherited attributes. The enum is
 * read from STEP, printed for debugging and passed to an IfcTransfer.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 
{
	public class IfcFanType : IfcFlowMovingDeviceType										// entity definition
	{
		private IfcFanTypeEnum predefinedType;											// attribute 'PredefinedType'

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
			return ("IFCFANTYPE");
		}

		public IfcFanTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep (rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
		string item;
			// On text it does not recognise, Enum.TryParse leaves the field at the enum's zero
			// value instead of throwing.
			if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out item))
				Enum.TryParse(item, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// Only the outermost call opens and closes the entity record. Base classes run with
			// nesting raised, so they only add attributes.
			if(ts.nesting == 0) { if(!ts.EntityBegin(TypeString())) return; }
			ts.nesting++; base.TransferData(ts); ts.nesting--;
			// NOTDEFINED is left out only when the transfer asks to ignore enums that are not set.
			if(!ts.IgnoreEnumsNotSet() || predefinedType != IfcFanTypeEnum.NOTDEFINED) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if(ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
		}
	}
}
