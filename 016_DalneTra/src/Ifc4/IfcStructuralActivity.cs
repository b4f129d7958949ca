/*
 * Reads an applied-load reference and a global-or-local enum after the product attributes, and can
 * resolve the reference against the entity database. TransferData writes only the enum, and does
 * so only as part of a derived type's transfer.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using static DalneTra.Core.IfcReadStruct;
using static DalneTra.Core.IfcTransfer;

namespace DalneTra.Ifc4
{
public class IfcStructuralActivity : IfcProduct {

	IfcId appliedLoad;
	IfcGlobalOrLocalEnum globalOrLocal;

	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		DebugIfcId(appliedLoad, ref ds.firstAttrib);
		DebugEnum(globalOrLocal.ToString("G"), ref ds.firstAttrib);
	
		if (ds.nesting == 0)
			Console.WriteLine(" ... ");
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALACTIVITY";
	}

	public IfcId AppliedLoad
	{
		get {
			return this.appliedLoad;
		}
	}
	/// <summary>
	/// Returns null when no reference was read, and also when the looked-up entity is not an
	/// IfcStructuralLoad, because of the as cast.
	/// </summary>
	public IfcStructuralLoad GetAppliedLoad() {
		if (appliedLoad == null)
			return null;
		
		return this.ifcDB.GetEntity(appliedLoad.DbId) as IfcStructuralLoad;
	}

	public IfcGlobalOrLocalEnum GlobalOrLocal
	{
		get {
			return this.globalOrLocal;
		}
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		
		RStepDelimiter dl = RStepDelimiter.Komma;
		// The reference is read with a plain comma before the delimiter is chosen, because only
		// the enum after it can be the record's last attribute.
		ReadNextIfcId(rs, RStepOccurrence.Required, dl, ref appliedLoad);
		if (rs.reader.nesting == 0)
			dl = RStepDelimiter.KommaParen;
		
		string s;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, dl, out s))
			Enum.TryParse(s, out globalOrLocal);
		
	}

	public override void TransferData(IfcTransfer ts)
	{
		if (ts.nesting == 0)
			return;		
		
		base.TransferData(ts);

		if ((!ts.IgnoreEnumsNotSet() || (globalOrLocal != 0)))
			ts.AddEnum("GlobalOrLocal", globalOrLocal.ToString("G"));
	}
	
}
}
