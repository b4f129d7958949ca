/*
 * Reads, prints and transfers a set of electrical ratings on top of the energy-properties
 * attributes from the base class. ReadStep takes the attributes in a fixed order: the inherited
 * ones first, then the current type, two required measures, four optional ones, and the phase
 * count last. TransferData sends the object as a property definition rather than as an entity. It
 * returns early when the transfer target does not accept property definitions.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcElectricalBaseProperties : IfcEnergyProperties
	{
		/// <summary>
		/// Stays at the enum's default of zero when the optional value is absent or fails to parse,
		/// and TransferData treats that zero as unset.
		/// </summary>
		DalneTra.Ifc2x3.Enums.IfcElectricCurrentEnum	electricCurrentType;
		IfcElectricVoltageMeasure	inputVoltage;
		IfcFrequencyMeasure	inputFrequency;
		IfcElectricCurrentMeasure	fullLoadCurrent;
		IfcElectricCurrentMeasure	minimumCircuitCurrent;
		IfcPowerMeasure	maximumPowerInput;
		IfcPowerMeasure	ratedPowerInput;
		IfcInteger	inputPhase;

		/// <summary>
		/// The raised nesting hides the base's closing parenthesis, so the closing ")" is printed
		/// only once after all eight attributes of this class.
		/// </summary>
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			DebugEnum(electricCurrentType.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(inputVoltage, ref ds.firstAttrib);
			IfcType.DebugType(inputFrequency, ref ds.firstAttrib);
			IfcType.DebugType(fullLoadCurrent, ref ds.firstAttrib);
			IfcType.DebugType(minimumCircuitCurrent, ref ds.firstAttrib);
			IfcType.DebugType(maximumPowerInput, ref ds.firstAttrib);
			IfcType.DebugType(ratedPowerInput, ref ds.firstAttrib);
			IfcType.DebugType(inputPhase, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() 
		{
			return "IFCELECTRICALBASEPROPERTIES";
		} 

		public DalneTra.Ifc2x3.Enums.IfcElectricCurrentEnum		ElectricCurrentType { get { return electricCurrentType; } }
		public IfcElectricVoltageMeasure		 InputVoltage { get { return inputVoltage; } }
		public IfcFrequencyMeasure		 InputFrequency { get { return inputFrequency; } }
		public IfcElectricCurrentMeasure		 FullLoadCurrent { get { return fullLoadCurrent; } }
		public IfcElectricCurrentMeasure		 MinimumCircuitCurrent { get { return minimumCircuitCurrent; } }
		public IfcPowerMeasure		 MaximumPowerInput { get { return maximumPowerInput; } }
		public IfcPowerMeasure		 RatedPowerInput { get { return ratedPowerInput; } }
		public IfcInteger		 InputPhase { get { return inputPhase; } }
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// Every attribute except inputPhase is followed by a comma in the record, so the
			// comma-only delimiter is used up to there.
			RStepDelimiter delim = RStepDelimiter.Komma;
			string attr;
			// The read order must match the attribute order in the STEP record. Swapping two reads
			// would assign values to the wrong fields.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out attr))
			{	Enum.TryParse(attr, out electricCurrentType);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out attr))
			{	inputVoltage = new IfcElectricVoltageMeasure(attr);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out attr))
			{	inputFrequency = new IfcFrequencyMeasure(attr);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
			{	fullLoadCurrent = new IfcElectricCurrentMeasure(attr);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
			{	minimumCircuitCurrent = new IfcElectricCurrentMeasure(attr);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
			{	maximumPowerInput = new IfcPowerMeasure(attr);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
			{	ratedPowerInput = new IfcPowerMeasure(attr);
			}
			// At nesting 0, inputPhase is the last value in the record, so it may end with the
			// closing parenthesis. Under a subclass, more attributes follow, so the comma stays.
			if (rs.reader.nesting == 0)
			{
				delim = RStepDelimiter.KommaParen;
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out attr))
			{	inputPhase = new IfcInteger(attr);
			}
		}
		public override void TransferData(IfcTransfer ts)
		{

			// Checked before the nesting test, so a target that refuses property definitions gets
			// nothing, whether this object is outermost or nested.
			if (!ts.TransferPropertyDefinition()) return;
			// Name comes from an ancestor class and gives the label for the property definition. A
			// false return skips the object and leaves no begin without an end.
			if (ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), Name.Val)) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			if (electricCurrentType != 0 || !ts.IgnoreEnumsNotSet()) 
				ts.AddEnum("ElectricCurrentType", electricCurrentType.ToString("G"));

			// Each measure goes through TypeTransferData with its attribute name. Fields that were
			// never read stay at whatever value they were declared with.
			TypeTransferData(ts, inputVoltage, "InputVoltage");
			TypeTransferData(ts, inputFrequency, "InputFrequency");
			TypeTransferData(ts, fullLoadCurrent, "FullLoadCurrent");
			TypeTransferData(ts, minimumCircuitCurrent, "MinimumCircuitCurrent");
			TypeTransferData(ts, maximumPowerInput, "MaximumPowerInput");
			TypeTransferData(ts, ratedPowerInput, "RatedPowerInput");
			TypeTransferData(ts, inputPhase, "InputPhase");

			if (ts.nesting == 0) ts.PropertyDefinitionEnd();
		}
	}
}
