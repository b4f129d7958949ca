/*
 * Adds one enumerated attribute to its base fan-type entity. Reading, debug printing and transfer
 * each run the base chain first with a raised nesting count, then handle this attribute.
 */
namespace DalneTra.Ifc4 {
using System;

using DalneTra.Core;
using DalneTra.Step;


using DalneTra.Ifc4.Enums;

// ENTITY IfcFanType 
public class IfcFanType : IfcFlowMovingDeviceType {
	private IfcFanTypeEnum predefinedType;

	// INVERSE

	// GENERATED CONSTRUCTORS

	// BASE METHODS

	public override void DoDebug(ref IfcEntity.DebugStruct ds) {
		// Raising nesting keeps the base from closing the record, so only the outermost call
		// prints the final parenthesis.
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
		if (ds.nesting == 0) System.Console.WriteLine(")");
	}

	public override string TypeString() {
		return "IFCFANTYPE";
	}

	// GENERATED PROPERTY
	public IfcFanTypeEnum PredefinedType { get { return predefinedType; }}

		public override void ReadStep(IfcReadStruct rs) {
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter separator = RStepDelimiter.Komma;
		// At nesting 0 this is the record's last attribute, so the closing-parenthesis variant of
		// the delimiter is used.
		if (rs.reader.nesting == 0) separator = RStepDelimiter.KommaParen;
		string enumString;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, separator, out enumString)) {
			// If the name matches no member, TryParse sets the field to the default value 0.
			Enum.TryParse(enumString, out predefinedType);
		}
	}

	public override void TransferData(IfcTransfer ts) {
		if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) { return; } }
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

		if (ts.nesting == 0) {
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}

	// GENERATED METHODS
}
}
