namespace DalneTra.Ifc4 {
using System;

using DalneTra.Core;
using DalneTra.Step;


using DalneTra.Ifc4.Enums;

// ENTITY IfcFeatureElementSubtraction ABSTRACT 
public class IfcFeatureElementSubtraction : IfcFeatureElement {

	// INVERSE

	// GENERATED CONSTRUCTORS

	// BASE METHODS

	public override void DoDebug(ref IfcEntity.DebugStruct ds) {
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		// " ... " marks the outermost call of an abstract type instead of closing with ")".
		if (ds.nesting == 0) System.Console.WriteLine(" ... ");
	}

	public override string TypeString() {
		return "IFCFEATUREELEMENTSUBTRACTION";
	}

	/// <summary>
	/// There are no attributes of its own; reading is only forwarded to the base.
	/// </summary>
	public override void ReadStep(IfcReadStruct rs) {
		/// This is an ABSTRACT type, no base reader.ReadStep(rs,true)
		base.ReadStep(rs);
	}

	public override void TransferData(IfcTransfer ts) {
		// A direct call writes nothing; only subclasses, with nesting above zero, reach the base
		// attributes.
		if (ts.nesting==0) return;
		base.TransferData(ts);
	}

	// GENERATED METHODS
}
}
