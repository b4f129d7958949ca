/*
 * Adds an optional boundary-condition reference to the structural item attributes, with a lookup
 * that resolves it through the entity database.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using static DalneTra.Core.IfcReadStruct;
using static DalneTra.Core.IfcTransfer;

namespace DalneTra.Ifc4
{
public class IfcStructuralConnection : IfcStructuralItem {

	IfcId appliedCondition;

	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		DebugIfcId(appliedCondition, ref ds.firstAttrib);
	
		if (ds.nesting == 0)
			Console.WriteLine(" ... ");
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALCONNECTION";
	}

	public IfcId AppliedCondition
	{
		get {
			return this.appliedCondition;
		}
	}
	/// <summary>
	/// Returns null for a missing reference, or when the stored entity is not an
	/// IfcBoundaryCondition.
	/// </summary>
	public IfcBoundaryCondition GetAppliedCondition() {
		if (appliedCondition == null)
			return null;
		
		return this.ifcDB.GetEntity(appliedCondition.DbId) as IfcBoundaryCondition;
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		
		RStepDelimiter dl = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			dl = RStepDelimiter.KommaParen;
		
		ReadNextIfcId(rs, RStepOccurrence.Optional, dl, ref appliedCondition);
		
	}

	public override void TransferData(IfcTransfer ts)
	{
		// When outermost, this writes nothing and begins no entity; the base attributes are
		// written only through a derived type's transfer.
		if (ts.nesting == 0)
			return;		
		
		base.TransferData(ts);
	}
	
}
}
