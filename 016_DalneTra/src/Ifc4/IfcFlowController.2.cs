namespace DalneTra.Ifc4 {
using System;

using DalneTra.Core;
using DalneTra.Step;


using DalneTra.Ifc4.Enums;

// ENTITY IfcFlowController ABSTRACT 
public class IfcFlowController : IfcDistributionFlowElement {

	// INVERSE

	// GENERATED CONSTRUCTORS

	// BASE METHODS

	public override void DoDebug(ref IfcEntity.DebugStruct ds) {
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		// Closes the line with ")" only at the outermost call.
		if (ds.nesting == 0) System.Console.WriteLine(")");
	}

	public override string TypeString() {
		return "IFCFLOWCONTROLLER";
	}

	/// <summary>
	/// There are no attributes of its own; reading only passes on to the base.
	/// </summary>
	public override void ReadStep(IfcReadStruct rs) {
		/// This is an ABSTRACT type, no base reader.ReadStep(rs,true)
		base.ReadStep(rs);
	}

	public override void TransferData(IfcTransfer ts) {
		// Unlike the abstract types that return at nesting zero, this one opens an entity of its
		// own when called directly.
		if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) { return; } }
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;

		// Attached data and the entity end are written only by the outermost call.
		if (ts.nesting == 0) {
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}

	// GENERATED METHODS
}
}
