namespace DalneTra.Ifc4 {
	using DalneTra.Step;
	using DalneTra.Ifc4.Enums;
	using DalneTra.Core;
	using System;

	/// <summary>
	/// An ifcDistributionSystem serves to group together elements that function together as a system. The ifcDistributionSystem may represent a system of either a single type or a system of mixed type
	/// </summary>
	public class IfcDistributionSystem : IfcSystem { 
		/// <summary>
		/// Stays null when the optional LongName is absent.
		/// </summary>
		private IfcLabel longName; //IfcLabel
		private IfcDistributionSystemEnum predefinedType; //IfcDistributionSystemEnum
		/// <summary>
		/// debug helper, to dump all attributes
		/// </summary>
		public override void DoDebug(ref DebugStruct ds) {
			// Nesting is raised so the base does not close the debug line; IfcDistributionCircuit
			// relies on this through its own base call.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(longName, ref ds.firstAttrib);
			DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		} //end DoDebug
		
		/// <inheritdoc/>
		public override string TypeString() { return "IFCDISTRIBUTIONSYSTEM"; }

		new public IfcLabel LongName { get { return longName; } }

		new public IfcDistributionSystemEnum PredefinedType { get {return predefinedType; } }

		/// <summary>
		/// Reads an ifcDistributionSystem from the step-file.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// LongName is never last, so it always ends on a plain comma.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string ev)) {
				longName = new IfcLabel(ev);
			}
			// PredefinedType is the last attribute here, but a subclass's nesting keeps this a
			// plain comma.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out ev)) {
				Enum.TryParse<IfcDistributionSystemEnum>(ev, out predefinedType);
			}
		} //end ReadStep
		
		/// <summary>
		/// Transfers (exports) relevant informations into the target IFC-model / or the IFC-datamodel ifcDB.
		/// </summary>
		/// <param name="ts">The transfer struct that holds all relevant information for data transfer.</param>
		public override void TransferData(IfcTransfer ts) {
			if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// Passes longName as it stands; it may be null when the file left it out.
			IfcBase.TypeTransferData(ts, longName, "LongName");
			// Zero is treated as "not set" and skipped when the transfer asks to ignore unset
			// enums.
			if( (!ts.IgnoreEnumsNotSet())||(predefinedType != 0) ) ts.AddEnum("PredefinedType", predefinedType.ToString());

			//here, get to last level entity and do transferAttached
			if (ts.nesting == 0) {
				this.TransferAttached(ts);
				ts.EntityEnd();
			}
		} //end TransferData
		
	} //end IfcDistributionSystem

} //end namespace
