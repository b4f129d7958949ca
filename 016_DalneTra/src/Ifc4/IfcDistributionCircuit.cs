namespace DalneTra.Ifc4 {
	using DalneTra.Step;
	using DalneTra.Core;
	using System;

	/// <summary>
	/// An ifcDistributionCircuit serves to group together a set of ports that must be interconnected to give meaningful to the network being modeled (for example, in an electrical network this port group would represent a circuit). By convention, the distribution circuit has an ObjectPlacement that is identitical to LocalCoordinateSystem.
	/// </summary>
	public class IfcDistributionCircuit : IfcDistributionSystem { 
		
		/// <summary>
		/// debug helper, to dump all attributes
		/// </summary>
		public override void DoDebug(ref DebugStruct ds) {
			// Nesting is raised so the base does not close the debug line; this class adds no
			// attributes of its own.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) Console.WriteLine(")");
		} //end DoDebug
		
		/// <inheritdoc/>
		public override string TypeString() { return "IFCDISTRIBUTIONCIRCUIT"; }

		/// <summary>
		/// Reads an ifcDistributionCircuit from the step-file.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs) {
			// No own attributes, so the base reads the whole attribute list, including the final
			// delimiter.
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
				// Runs once, at the outermost level, so attached data is not sent once per class
				// in the chain.
				this.TransferAttached(ts);
				ts.EntityEnd();
			}
		} //end TransferData
		
	} //end IfcDistributionCircuit

} //end namespace
