namespace DalneTra.Ifc4 {
	using DalneTra.Step;
	using DalneTra.Ifc4.Enums;
	using DalneTra.Core;
	using System;

	/// <summary>
	/// An IfcDistributionChamberElementType is an element type that is typical for set of manholes, inspection chamber and catch pits. It allows for specification of the PredefinedType.
	/// </summary>
	public class IfcDistributionChamberElementType : IfcDistributionFlowElementType { 
		/// <summary>
		/// Holds the enum's default (zero) value until ReadStep parses one; a failed parse also
		/// leaves zero.
		/// </summary>
		private IfcDistributionChamberElementTypeEnum predefinedType; //IfcDistributionChamberElementTypeEnum
		/// <summary>
		/// debug helper, to dump all attributes
		/// </summary>
		public override void DoDebug(ref DebugStruct ds) {
			// Raising nesting around the base call keeps the base from printing the closing
			// parenthesis; only the outermost class prints it.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// Own attributes print after the inherited ones, matching the attribute order in the
			// exchange file.
			DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		} //end DoDebug
		
		/// <inheritdoc/>
		public override string TypeString() { return "IFCDISTRIBUTIONCHAMBERELEMENTTYPE"; }

		new public IfcDistributionChamberElementTypeEnum PredefinedType { get {return predefinedType; } }
		
		/// <summary>
		/// Reads an ifcDistributionChamberElementType from the step-file.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs) {
			// Raising nesting tells the base reads that more attributes follow, so they end on a
			// plain comma.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// Only the outermost class reads the entity's last attribute, which ends with a
			// comma-and-parenthesis.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string ev)) {
				// TryParse's result is ignored; an unknown enum text leaves predefinedType at
				// zero.
				Enum.TryParse<IfcDistributionChamberElementTypeEnum>(ev, out predefinedType);
			}
		} //end ReadStep
		
		/// <summary>
		/// Transfers (exports) relevant informations into the target IFC-model / or the IFC-datamodel ifcDB.
		/// </summary>
		/// <param name="ts">The transfer struct that holds all relevant information for data transfer.</param>
		public override void TransferData(IfcTransfer ts) {
			// Only the outermost call opens the entity; if EntityBegin refuses it, nothing is
			// transferred.
			if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);			//done in base-class
			ts.nesting--;
			// Zero is treated as "not set" and skipped when the transfer asks to ignore unset
			// enums.
			if( (!ts.IgnoreEnumsNotSet())||(predefinedType != 0) ) ts.AddEnum("PredefinedType", predefinedType.ToString());

			//here, get to last level entity and do transferAttached
			if (ts.nesting == 0) {
				// Attached data goes out once, at the outermost level, just before the entity is
				// closed.
				this.TransferAttached(ts);
				ts.EntityEnd();
			}
		} //end TransferData
		
	} //end IfcDistributionChamberElementType

} //end namespace
