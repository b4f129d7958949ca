namespace DalneTra.Ifc4 {
using System;

using DalneTra.Core;
using DalneTra.Step;


using DalneTra.Ifc4.Enums;

// ENTITY IfcFlowFittingType ABSTRACT 
public class IfcFlowFittingType : IfcDistributionFlowElementType {

	// INVERSE

	// GENERATED CONSTRUCTORS

	// BASE METHODS

	public override void DoDebug(ref IfcEntity.DebugStruct ds) {
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		// " ... " is printed only at the outermost call of this abstract type.
		if (ds.nesting == 0) System.Console.WriteLine(" ... ");
	}

	public override string TypeString() {
		return "IFCFLOWFITTINGTYPE";
	}

	/// <summary>
	/// There are no attributes of its own; reading passes to the base.
	/// </summary>
	public override void ReadStep(IfcReadStruct rs) {
		/// This is an ABSTRACT type, no base reader.ReadStep(rs,true)
		base.ReadStep(rs);
	}

	public override void TransferData(IfcTransfer ts) {
		// Never written alone; it contributes only when a subclass calls it with nesting raised.
		if (ts.nesting==0) return;
		base.TransferData(ts);
	}

	// GENERATED METHODS
}
}
