/*
 * Adds the required terminal-type enumeration to its base type entity. The three overrides run the
 * base chain first, then read or append this attribute.
 */
namespace DalneTra.Ifc4 {
using System;

using DalneTra.Core;
using DalneTra.Step;


using DalneTra.Ifc4.Enums;

// ENTITY IfcFireSuppressionTerminalType 
public class IfcFireSuppressionTerminalType : IfcFlowTerminalType {
	private IfcFireSuppressionTerminalTypeEnum predefinedType;

	// INVERSE

	// GENERATED CONSTRUCTORS

	// BASE METHODS

	public override void DoDebug(ref IfcEntity.DebugStruct ds) {
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
		// Only the outermost call ends the debug line.
		if (ds.nesting == 0) System.Console.WriteLine(")");
	}

	public override string TypeString() {
		return "IFCFIRESUPPRESSIONTERMINALTYPE";
	}

	// GENERATED PROPERTY
	public IfcFireSuppressionTerminalTypeEnum PredefinedType { get { return predefinedType; }}

		public override void ReadStep(IfcReadStruct rs) {
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter separator = RStepDelimiter.Komma;
		// The record-ending delimiter is used only when no subclass will read further attributes.
		if (rs.reader.nesting == 0) separator = RStepDelimiter.KommaParen;
		string enumString;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, separator, out enumString)) {
			Enum.TryParse(enumString, out predefinedType);
		}
	}

	public override void TransferData(IfcTransfer ts) {
		// If EntityBegin returns false, the transfer of this entity stops before any attribute is
		// written.
		if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) { return; } }
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		// Format G writes the member's name, which ReadStep's TryParse maps back to the same
		// member.
		if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

		if (ts.nesting == 0) {
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}

	// GENERATED METHODS
}
}
