/*
 * Adds an optional fire suppression terminal kind to its base flow terminal. Reading, debug
 * printing and transfer all handle it after the inherited attributes.
 */
namespace DalneTra.Ifc4 {
using System;

using DalneTra.Core;
using DalneTra.Step;


using DalneTra.Ifc4.Enums;

// ENTITY IfcFireSuppressionTerminal 
public class IfcFireSuppressionTerminal : IfcFlowTerminal {
	private IfcFireSuppressionTerminalTypeEnum predefinedType;

	// INVERSE

	// GENERATED CONSTRUCTORS

	// BASE METHODS

	public override void DoDebug(ref IfcEntity.DebugStruct ds) {
		// The paired increment and decrement keep the counter balanced, so the check below sees 0
		// only for the outermost call.
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
		if (ds.nesting == 0) System.Console.WriteLine(")");
	}

	public override string TypeString() {
		return "IFCFIRESUPPRESSIONTERMINAL";
	}

	// GENERATED PROPERTY
	public IfcFireSuppressionTerminalTypeEnum PredefinedType { get { return predefinedType; }}

		public override void ReadStep(IfcReadStruct rs) {
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter separator = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0) separator = RStepDelimiter.KommaParen;
		string enumString;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, separator, out enumString)) {
			// TryParse is case-sensitive here; any mismatch leaves 0 in the field.
			Enum.TryParse(enumString, out predefinedType);
		}
	}

	public override void TransferData(IfcTransfer ts) {
		if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) { return; } }
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		// The attribute name and the value are passed as strings, with format G giving the enum
		// member's name.
		if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

		if (ts.nesting == 0) {
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}

	// GENERATED METHODS
}
}
