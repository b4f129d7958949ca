/*
 * Holds a swept area solid that follows a directrix curve between optional start and end
 * parameters, with a fixed reference direction, read after the base solid's attributes. The two
 * reference fields are resolved to entities on request through the shared database.
 */
namespace DalneTra.Ifc4 {
using System;

using DalneTra.Core;
using DalneTra.Step;


using DalneTra.Ifc4.Enums;

// ENTITY IfcFixedReferenceSweptAreaSolid 
public class IfcFixedReferenceSweptAreaSolid : IfcSweptAreaSolid {
	private IfcId directrix;
	private IfcParameterValue startParam;
	private IfcParameterValue endParam;
	private IfcId fixedReference;

	// INVERSE

	// GENERATED CONSTRUCTORS

	// BASE METHODS

	public override void DoDebug(ref IfcEntity.DebugStruct ds) {
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		DebugIfcId(directrix, ref ds.firstAttrib);
		IfcType.DebugType(startParam, ref ds.firstAttrib);
		IfcType.DebugType(endParam, ref ds.firstAttrib);
		DebugIfcId(fixedReference, ref ds.firstAttrib);
		if (ds.nesting == 0) System.Console.WriteLine(")");
	}

	public override string TypeString() {
		return "IFCFIXEDREFERENCESWEPTAREASOLID";
	}

	// GENERATED PROPERTY
	public IfcId Directrix { get { return directrix; }}

	/// GENERATED METHOD
	public IfcCurve GetDirectrix() {
		// Returns null when the ID is missing or when the entity is not a curve.
		if (directrix != null) { return ifcDB.GetEntity(directrix.DbId) as IfcCurve; }
		return null;
	}

	// GENERATED PROPERTY
	public IfcParameterValue StartParam { get { return startParam; }}

	// GENERATED PROPERTY
	public IfcParameterValue EndParam { get { return endParam; }}

	// GENERATED PROPERTY
	public IfcId FixedReference { get { return fixedReference; }}

	/// GENERATED METHOD
	public IfcDirection GetFixedReference() {
		// As with the directrix, the cast gives null for an entity of the wrong type.
		if (fixedReference != null) { return ifcDB.GetEntity(fixedReference.DbId) as IfcDirection; }
		return null;
	}

	public override void ReadStep(IfcReadStruct rs) {
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter separator = RStepDelimiter.Komma;
		ReadNextIfcId(rs,RStepOccurrence.Required, separator, ref directrix);
		// One buffer serves both optional parameter reads; each field is set only when its read
		// succeeds, so an omitted one stays null.
		string strAttrib;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, separator, out strAttrib)) {
			startParam = new IfcParameterValue(strAttrib);
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, separator, out strAttrib)) {
			endParam = new IfcParameterValue(strAttrib);
		}
		// The fixed reference is the last attribute, so the delimiter may switch to the
		// record-ending form here.
		if (rs.reader.nesting == 0) separator = RStepDelimiter.KommaParen;
		ReadNextIfcId(rs,RStepOccurrence.Required, separator, ref fixedReference);
	}

	// GENERATED METHODS
}
}
