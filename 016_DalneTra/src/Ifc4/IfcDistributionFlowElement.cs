namespace DalneTra.Ifc4 {
	using DalneTra.Step;
	using DalneTra.Core;
	using System;

	/// <summary>
	/// A distribution flow element is any distribution element for which the primary (assigned) service comprises that of distribution flow containment.
	/// </summary>
	public class IfcDistributionFlowElement : IfcDistributionElement { 
		
		/// <summary>
		/// debug helper, to dump all attributes
		/// </summary>
		public override void DoDebug(ref DebugStruct ds) {
			// Nesting is raised so the base does not close the debug line; only the outermost
			// class closes it.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) Console.WriteLine(")");
		} //end DoDebug
		
		/// <inheritdoc/>
		public override string TypeString() { return "IFCDISTRIBUTIONFLOWELEMENT"; }

		/// <summary>
		/// Reads an ifcDistributionFlowElement from the step-file.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs) {
			// No own attributes; the base reads every attribute and the final delimiter.
			base.ReadStep(rs);
		} //end ReadStep
		
		/// <summary>
		/// Transfers (exports) relevant informations into the target IFC-model / or the IFC-datamodel ifcDB.
		/// </summary>
		/// <param name="ts">The transfer struct that holds all relevant information for data transfer.</param>
		public override void TransferData(IfcTransfer ts) {
			// Only the outermost call opens the entity; a refused EntityBegin ends the transfer.
			if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);			//done in base-class
			ts.nesting--;
			//here, get to last level entity and do transferAttached
			if (ts.nesting == 0) {
				// Runs once at the outermost level, so attached data is sent only once.
				this.TransferAttached(ts);
				ts.EntityEnd();
			}
		} //end TransferData
		
	} //end IfcDistributionFlowElement

} //end namespace
