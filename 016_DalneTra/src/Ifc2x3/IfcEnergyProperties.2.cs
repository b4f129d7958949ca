/*
 * Adds an optional energy-sequence enum and an optional user-defined sequence label to the
 * property-set attributes. It sends them as a property definition named after the object.
 * Subclasses such as IfcElectricalBaseProperties run through it with nesting above zero, so their
 * attributes share one definition.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcEnergyProperties : IfcPropertySetDefinition
	{
		DalneTra.Ifc2x3.Enums.IfcEnergySequenceEnum	energySequence;
		IfcLabel	userDefinedEnergySequence;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			DebugEnum(energySequence.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(userDefinedEnergySequence, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() 
		{
			return "IFCENERGYPROPERTIES";
		} 

		public DalneTra.Ifc2x3.Enums.IfcEnergySequenceEnum		EnergySequence { get { return energySequence; } }
		public IfcLabel		 UserDefinedEnergySequence { get { return userDefinedEnergySequence; } }
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			string attr;
			// The enum is read first and always with a comma, since the label follows it in the
			// record.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out attr))
			{	Enum.TryParse(attr, out energySequence);
			}
			if (rs.reader.nesting == 0)
			{
				delim = RStepDelimiter.KommaParen;
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
			{	userDefinedEnergySequence = new IfcLabel(attr);
			}
		}
		public override void TransferData(IfcTransfer ts)
		{

			// The gate is checked at every level, but a subclass that passed it has already
			// returned if it failed.
			if (!ts.TransferPropertyDefinition()) return;
			if (ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), Name.Val)) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			// The user-defined label is sent through TypeTransferData no matter what the enum
			// value is.
			if (energySequence != 0 || !ts.IgnoreEnumsNotSet()) 
				ts.AddEnum("EnergySequence", energySequence.ToString("G"));

			TypeTransferData(ts, userDefinedEnergySequence, "UserDefinedEnergySequence");

			if (ts.nesting == 0) ts.PropertyDefinitionEnd();
		}
	}
}
