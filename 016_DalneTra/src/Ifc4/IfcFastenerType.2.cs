/*
 * Adds the required fastener-type enumeration to its base type entity. For reading, debug printing
 * and transfer alike, the base chain handles the inherited attributes first and this class appends
 * its own.
 */
namespace DalneTra.Ifc4 {
using System;

using DalneTra.Core;
using DalneTra.Step;


using DalneTra.Ifc4.Enums;

// ENTITY IfcFastenerType 
public class IfcFastenerType : IfcElementComponentType {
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
		return "IFCFASTENERTYPE";
	}

	// GENERATED PROPERTY
	public IfcFastenerTypeEnum PredefinedType { get { return predefinedType; }}

		public override void ReadStep(IfcReadStruct rs) {
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter separator = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0) separator = RStepDelimiter.KommaParen;
		string enumString;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, separator, out enumString)) {
			Enum.TryParse(enumString, out predefinedType);
		}
	}

	public override void TransferData(IfcTransfer ts) {
		// Only the outermost call opens the entity; if EntityBegin refuses it, nothing of this
		// entity or its bases is transferred.
		if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) { return; } }
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

		// Attached data and the entity end follow every attribute, so the outermost class writes
		// them exactly once.
		if (ts.nesting == 0) {
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}

	// GENERATED METHODS
}
}
