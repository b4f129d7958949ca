/*
 * Adds the required filter-type enumeration to its base type. Each operation lets the base chain
 * handle the inherited attributes first, then deals with this one.
 */
namespace DalneTra.Ifc4 {
using System;

using DalneTra.Core;
using DalneTra.Step;


using DalneTra.Ifc4.Enums;

// ENTITY IfcFilterType 
public class IfcFilterType : IfcFlowTreatmentDeviceType {
	private IfcFilterTypeEnum predefinedType;

	// INVERSE

	// GENERATED CONSTRUCTORS

	// BASE METHODS

	public override void DoDebug(ref IfcEntity.DebugStruct ds) {
		ds.nesting++;
		base.DoDebug(ref ds);
		// The base has already printed its attributes, and DebugEnum adds this one, passing
		// firstAttrib to decide on a leading separator.
		ds.nesting--;
		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
		if (ds.nesting == 0) System.Console.WriteLine(")");
	}

	public override string TypeString() {
		return "IFCFILTERTYPE";
	}

	// GENERATED PROPERTY
	public IfcFilterTypeEnum PredefinedType { get { return predefinedType; }}

		public override void ReadStep(IfcReadStruct rs) {
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter separator = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0) separator = RStepDelimiter.KommaParen;
		string enumString;
		// Required: the reader is told the value must be present, and a failed read leaves the
		// field unchanged.
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, separator, out enumString)) {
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
			// The entity is closed only at the outermost level, after the attached data.
			ts.EntityEnd();
		}
	}

	// GENERATED METHODS
}
}
