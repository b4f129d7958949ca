namespace DalneTra.Ifc4 {
using System;

using DalneTra.Core;
using DalneTra.Step;


using DalneTra.Ifc4.Enums;

// ENTITY IfcFlowControllerType ABSTRACT 
public class IfcFlowControllerType : IfcDistributionFlowElementType {

	// INVERSE

	// GENERATED CONSTRUCTORS

	// BASE METHODS

	public override void DoDebug(ref IfcEntity.DebugStruct ds) {
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		// " ... " marks a direct print of this abstract type instead of a closing ")".
		if (ds.nesting == 0) System.Console.WriteLine(" ... ");
	}

	public override string TypeString() {
		return "IFCFLOWCONTROLLERTYPE";
	}

	/// <summary>
	/// There are no attributes of its own; reading passes straight to the base.
	/// </summary>
	public override void ReadStep(IfcReadStruct rs) {
		/// This is an ABSTRACT type, no base reader.ReadStep(rs,true)
		base.ReadStep(rs);
	}

	public override void TransferData(IfcTransfer ts) {
		// A direct call writes nothing; base attributes go out only through a subclass.
		if (ts.nesting==0) return;
		base.TransferData(ts);
	}

	// GENERATED METHODS
}
}
