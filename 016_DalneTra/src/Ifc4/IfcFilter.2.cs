/*
 * Adds an optional filter kind enumeration to its base device. It reads, debug-prints and
 * transfers that value after the inherited attributes, with the nesting counters marking which
 * call is outermost.
 */
namespace DalneTra.Ifc4 {
using System;

using DalneTra.Core;
using DalneTra.Step;


using DalneTra.Ifc4.Enums;

// ENTITY IfcFilter 
public class IfcFilter : IfcFlowTreatmentDevice {
	private IfcFilterTypeEnum predefinedType;

	// INVERSE

	// GENERATED CONSTRUCTORS

	// BASE METHODS

	public override void DoDebug(ref IfcEntity.DebugStruct ds) {
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
		if (ds.nesting == 0) System.Console.WriteLine(")");
	}

	public override string TypeString() {
		return "IFCFILTER";
	}

	// GENERATED PROPERTY
	public IfcFilterTypeEnum PredefinedType { get { return predefinedType; }}

		public override void ReadStep(IfcReadStruct rs) {
		rs.reader.nesting++;
		base.ReadStep(rs);
		// Nesting is restored before this class's own attribute is read, so nesting 0 here means
		// this object was read as itself, not as a base.
		rs.reader.nesting--;
		RStepDelimiter separator = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0) separator = RStepDelimiter.KommaParen;
		string enumString;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, separator, out enumString)) {
			Enum.TryParse(enumString, out predefinedType);
		}
	}

	public override void TransferData(IfcTransfer ts) {
		if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) { return; } }
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		// The enum is sent by its name; a value of 0 is skipped only when the transfer ignores
		// unset enums.
		if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

		if (ts.nesting == 0) {
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}

	// GENERATED METHODS
}
}
