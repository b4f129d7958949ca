namespace DalneTra.Ifc4 {
	using DalneTra.Step;
	using DalneTra.Ifc4.Enums;
	using DalneTra.Core;
	using System;

	/// <summary>
	/// An ifcDistributionControlElementType allows a certain type of distribution control element with which instances can be associated and get access to default and common properties. It allows also specification of the PredefinedType.
	/// </summary>
	public class IfcDistributionControlElementType : IfcDistributionElementType { 
		
		/// <summary>
		/// debug helper, to dump all attributes
		/// </summary>
		public override void DoDebug(ref DebugStruct ds) {
			// Nesting is raised so the base does not close the debug line.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// When this is the outermost type, the line ends with " ... " and not with a closing
			// parenthesis.
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		} //end DoDebug
		
		/// <inheritdoc/>
		public override string TypeString() { return "IFCDISTRIBUTIONCONTROLELEMENTTYPE"; }
		
		/// <summary>
		/// Reads an ifcDistributionControlElementType from the step-file.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs) {
			base.ReadStep(rs);
		} //end ReadStep
		
		/// <summary>
		/// Transfers (exports) relevant informations into the target IFC-model / or the IFC-datamodel ifcDB.
		/// </summary>
		/// <param name="ts">The transfer struct that holds all relevant information for data transfer.</param>
		public override void TransferData(IfcTransfer ts) {
			// As an outermost entity this type transfers nothing; it only passes data on when a
			// subclass calls it.
			if (ts.nesting == 0) return;
			base.TransferData(ts);
		} //end TransferData
		
	} //end IfcDistributionControlElementType

} //end namespace
