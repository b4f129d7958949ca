/*
 * Adds an optional unit reference to the base quantity fields and reads it after them. GetUnit
 * resolves it through ifcDB as an IfcNamedUnit and gives null when no unit is set or the entity is
 * of another type.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPhysicalSimpleQuantity : IfcPhysicalQuantity {
private IfcId unit;

public override void DoDebug(ref DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;
	DebugIfcId(unit, ref ds.firstAttrib);
	if (ds.nesting == 0)
		System.Console.WriteLine(" ... ");
}

public override string TypeString()
{
	return "IFCPHYSICALSIMPLEQUANTITY";
}

public IfcId Unit => unit;

public IfcNamedUnit GetUnit() {
	if (unit != null)
		return ifcDB.GetEntity(unit.DbId) as IfcNamedUnit;
	return null;
}

public override void ReadStep(IfcReadStruct rs) {
	rs.reader.nesting++;
	base.ReadStep(rs);
	rs.reader.nesting--;
	var delim = RStepDelimiter.Komma;
	if (rs.reader.nesting == 0)
		delim = RStepDelimiter.KommaParen;
	ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref unit);
}

public override void TransferData(IfcTransfer ts)
{
	if (ts.nestingProperty == 0)
		return;
	base.TransferData(ts);
	if (unit != null)
	{
		// The unit entity is exported into the same transfer at the current level, after
		// Description.
		var entity = ifcDB.GetEntity(unit.DbId);
		if (entity != null)
			entity.TransferData(ts);
	}
}}
