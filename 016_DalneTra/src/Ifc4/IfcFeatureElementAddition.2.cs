namespace DalneTra.Ifc4 {
using System;

using DalneTra.Core;
using DalneTra.Step;


using DalneTra.Ifc4.Enums;

// ENTITY IfcFeatureElementAddition ABSTRACT 
public class IfcFeatureElementAddition : IfcFeatureElement {

	// INVERSE

	// GENERATED CONSTRUCTORS

	// BASE METHODS

	public override void DoDebug(ref IfcEntity.DebugStruct ds) {
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		// Printed only when called directly; " ... " marks an abstract type with no attributes of
		// its own.
		if (ds.nesting == 0) System.Console.WriteLine(" ... ");
	}

	public override string TypeString() {
		return "IFCFEATUREELEMENTADDITION";
	}

	/// <summary>
	/// There are no attributes of its own, so reading passes straight to the base.
	/// </summary>
	public override void ReadStep(IfcReadStruct rs) {
		/// This is an ABSTRACT type, no base reader.ReadStep(rs,true)
		base.ReadStep(rs);
	}

	public override void TransferData(IfcTransfer ts) {
		// Writes nothing on its own; it contributes only when reached from a subclass with nesting
		// raised.
		if (ts.nesting==0) return;
		base.TransferData(ts);
	}

	// GENERATED METHODS
}
}
