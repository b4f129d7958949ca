/*
 * Reads, prints and exports a quantity made of other quantities: a required set of child quantity
 * ids, then discrimination, quality and usage labels, after the inherited name and description.
 * During export it opens a property block titled with its type and Name when at level 0. It then
 * lets the base add Description at a raised level and exports each child by resolving its id
 * through ifcDB. The nestingProperty counter on the transfer object decides which call opens and
 * closes the block.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPhysicalComplexQuantity : IfcPhysicalQuantity {
private SetOf_IfcPhysicalQuantity_1_n hasQuantities;
private IfcLabel discrimination;
private IfcLabel quality;
private IfcLabel usage;

public override void DoDebug(ref DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;
	var firstAttrib = true;
	if (DebugListOpen(HasQuantities, ref ds.firstAttrib)) {
		foreach (var val in HasQuantities)
			DebugIfcId(val, ref firstAttrib);
		System.Console.Write(")");
	}

	IfcType.DebugType(discrimination, ref ds.firstAttrib);
	IfcType.DebugType(quality, ref ds.firstAttrib);
	IfcType.DebugType(usage, ref ds.firstAttrib);
	if (ds.nesting == 0)
		System.Console.WriteLine(")");
}

public override string TypeString()
{
	return "IFCPHYSICALCOMPLEXQUANTITY";
}

public SetOf_IfcPhysicalQuantity_1_n HasQuantities => hasQuantities;

public IfcLabel Discrimination => discrimination;

public IfcLabel Quality => quality;

public IfcLabel Usage => usage;

public override void ReadStep(IfcReadStruct rs) {
	// Raising nesting makes the base read its attributes with Komma, which leaves the record open
	// for the fields below.
	rs.reader.nesting++;
	base.ReadStep(rs);
	rs.reader.nesting--;
	var delim = RStepDelimiter.Komma;
	if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
		hasQuantities = new SetOf_IfcPhysicalQuantity_1_n();
		var end = false;
		while (!end) {
			if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var id, ref end))
				hasQuantities.Add(id);
		}
	
		rs.reader.ReadListEnd(delim);
	}

	if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out var val))
		discrimination = new IfcLabel(val);
	if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out val))
		quality = new IfcLabel(val);
	// Usage is the last attribute, so it switches to KommaParen only at top level.
	if (rs.reader.nesting == 0)
		delim = RStepDelimiter.KommaParen;
	if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out val))
		usage = new IfcLabel(val);
}

public override void TransferData(IfcTransfer ts)
{
	if (!ts.TransferProperty())
		return;
	if (ts.nestingProperty == 0)
		if (!ts.PropertyBegin(TypeString(), Name.Val))
			return;
	ts.nestingProperty++;
	// The raised level lets IfcPhysicalQuantity.TransferData pass its level-0 check and add
	// Description inside this block.
	base.TransferData(ts);
	ts.nestingProperty--;
	if (hasQuantities != null)
	{
		// Each child is transferred as if top level so it opens its own property block; afterwards
		// the level is restored.
		var savedNesting = ts.nestingProperty;
		ts.nestingProperty = 0;
		foreach (var hasQuantities_a in hasQuantities)
		{
			var entity = ifcDB.GetEntity(hasQuantities_a.DbId);
			if (entity != null)
				entity.TransferData(ts);
		}
		ts.nestingProperty = savedNesting;
	}
	IfcBase.TypeTransferData(ts, discrimination, "Discrimination");
	IfcBase.TypeTransferData(ts, quality, "Quality");
	IfcBase.TypeTransferData(ts, usage, "Usage");
	if (ts.nestingProperty == 0)
		ts.PropertyEnd();
}}
