namespace DalneTra.Ifc4 {
using System;

using DalneTra.Core;
using DalneTra.Step;


using DalneTra.Ifc4.Enums;

// ENTITY IfcFeatureElement ABSTRACT 
public class IfcFeatureElement : IfcElement {

	// INVERSE

	// GENERATED CONSTRUCTORS

	// BASE METHODS

	public override void DoDebug(ref IfcEntity.DebugStruct ds) {
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		// At nesting zero " ... " is printed instead of ")", marking an instance seen only as this
		// abstract type.
		if (ds.nesting == 0) System.Console.WriteLine(" ... ");
	}

	public override string TypeString() {
		return "IFCFEATUREELEMENT";
	}

	/// <summary>
	/// There are no attributes of its own; this only passes reading on to the base.
	/// </summary>
	public override void ReadStep(IfcReadStruct rs) {
		/// This is an ABSTRACT type, no base reader.ReadStep(rs,true)
		base.ReadStep(rs);
	}

	public override void TransferData(IfcTransfer ts) {
		// At nesting zero the type is never written as an entity of its own, only as part of a
		// subclass.
		if (ts.nesting==0) return;
		base.TransferData(ts);
	}

	// GENERATED METHODS
}
}
