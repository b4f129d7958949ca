namespace DalneTra.Ifc4 {
	using DalneTra.Step;
	using DalneTra.Ifc4.Enums;
	using DalneTra.Core;
	using System;

	/// <summary>
	/// A distribution port is a port that carries distribution flows. Depending on the type of flow being serviced, the kind of port and its corresponding properties may differ.
	/// </summary>
	public class IfcDistributionPort : IfcPort { 
		/// <summary>
		/// All three enums stay at zero when their optional value is absent or fails to parse.
		/// </summary>
		private IfcFlowDirectionEnum flowDirection; //IfcFlowDirectionEnum
		private IfcDistributionPortTypeEnum predefinedType; //IfcDistributionPortTypeEnum
		private IfcDistributionSystemEnum systemType; //IfcDistributionSystemEnum
		/// <summary>
		/// debug helper, to dump all attributes
		/// </summary>
		public override void DoDebug(ref DebugStruct ds) {
			// Nesting is raised so the base does not close the debug line before the three enums
			// are printed.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(flowDirection.ToString(), ref ds.firstAttrib);
			DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);
			DebugEnum(systemType.ToString(), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		} //end DoDebug
		
		/// <inheritdoc/>
		public override string TypeString() { return "IFCDISTRIBUTIONPORT"; }

		new public IfcFlowDirectionEnum FlowDirection { get {return flowDirection; } }
		new public IfcDistributionPortTypeEnum PredefinedType { get {return predefinedType; } }
		new public IfcDistributionSystemEnum SystemType { get {return systemType; } }
		
		/// <summary>
		/// Reads an ifcDistributionPort from the step-file.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// The first two enums always end on a plain comma, because SystemType comes after
			// them.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string ev)) {
				Enum.TryParse<IfcFlowDirectionEnum>(ev, out flowDirection);
			}
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out ev)) {
				Enum.TryParse<IfcDistributionPortTypeEnum>(ev, out predefinedType);
			}
			// Only SystemType, the last attribute, may end with comma-and-parenthesis, and only at
			// the outermost level.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out ev)) {
				Enum.TryParse<IfcDistributionSystemEnum>(ev, out systemType);
			}
		} //end ReadStep
		
		/// <summary>
		/// Transfers (exports) relevant informations into the target IFC-model / or the IFC-datamodel ifcDB.
		/// </summary>
		/// <param name="ts">The transfer struct that holds all relevant information for data transfer.</param>
		public override void TransferData(IfcTransfer ts) {
			if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);			//done in base-class
			ts.nesting--;
			// Each enum equal to zero is skipped when unset enums are ignored, so a failed parse
			// is also skipped.
			if( (!ts.IgnoreEnumsNotSet())||(flowDirection != 0) ) ts.AddEnum("FlowDirection", flowDirection.ToString());
			if( (!ts.IgnoreEnumsNotSet())||(predefinedType != 0) ) ts.AddEnum("PredefinedType", predefinedType.ToString());
			if( (!ts.IgnoreEnumsNotSet())||(systemType != 0) ) ts.AddEnum("SystemType", systemType.ToString());

			//here, get to last level entity and do transferAttached
			if (ts.nesting == 0) {
				this.TransferAttached(ts);
				ts.EntityEnd();
			}
		} //end TransferData
		
	} //end IfcDistributionPort

} //end namespace
