/*
 * Adds an optional enumerated fastener kind to its base element. It reads, prints and transfers
 * that value after the inherited attributes, and uses the nesting counters so that only the
 * outermost class closes a record.
 */
namespace DalneTra.Ifc4 {
using System;

using DalneTra.Core;
using DalneTra.Step;


using DalneTra.Ifc4.Enums;

// ENTITY IfcFastener 
public class IfcFastener : IfcElementComponent {
	private IfcFastenerTypeEnum predefinedType;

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
		return "IFCFASTENER";
	}

	// GENERATED PROPERTY
	public IfcFastenerTypeEnum PredefinedType { get { return predefinedType; }}

		public override void ReadStep(IfcReadStruct rs) {
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter separator = RStepDelimiter.Komma;
		// A subclass would read further attributes, so the closing delimiter is expected only when
		// nesting is back to 0.
		if (rs.reader.nesting == 0) separator = RStepDelimiter.KommaParen;
		string enumString;
		// Optional: when the value is absent, the field keeps its current value, which is 0 for a
		// new object.
		if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, separator, out enumString)) {
			Enum.TryParse(enumString, out predefinedType);
		}
	}

	public override void TransferData(IfcTransfer ts) {
		if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) { return; } }
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		// When IgnoreEnumsNotSet is on, a value of 0 is treated as unset and is not added.
		if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

		if (ts.nesting == 0) {
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}

	// GENERATED METHODS
}
}
