/*
 * Extends a planar action with a required reference to the load location and a required list of
 * further load references. Reading stores both as IfcId values. GetVaryingAppliedLoadLocation
 * resolves the location through the entity database when asked.
 */
using System;
using System.Collections.Generic;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
public class IfcStructuralPlanarActionVarying : IfcStructuralPlanarAction
{
	private IfcId varyingAppliedLoadLocation;
	private ListOf_IfcStructuralLoad_2_n subsequentAppliedLoads;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		DebugIfcId(this.varyingAppliedLoadLocation, ref ds.firstAttrib);
		// List items keep their own first-item flag, so separators inside the list do not depend
		// on the outer attribute sequence.
		bool firstAttrib = true;
		if (IfcEntity.DebugListOpen(this.SubsequentAppliedLoads, ref ds.firstAttrib))
		{
			foreach (IfcId attrib in (IEnumerable<IfcId>)this.SubsequentAppliedLoads)
			{
				DebugIfcId(attrib, ref firstAttrib);
			}
			System.Console.Write(")");
		}
		if (ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALPLANARACTIONVARYING";
	}

	public IfcId VaryingAppliedLoadLocation
	{
		get
		{
			return this.varyingAppliedLoadLocation;
		}
	}

	public IfcShapeAspect GetVaryingAppliedLoadLocation()
	{
		if (this.varyingAppliedLoadLocation != null)
		{
			// The as cast yields null when the stored id refers to an entity that is not an
			// IfcShapeAspect.
			return this.ifcDB.GetEntity(this.varyingAppliedLoadLocation.DbId) as IfcShapeAspect;
		}
		return null;
	}
	
	public ListOf_IfcStructuralLoad_2_n SubsequentAppliedLoads
	{
		get
		{
			return this.subsequentAppliedLoads;
		}
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		// The location is never the last attribute, so it always ends at a comma.
		IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.varyingAppliedLoadLocation);
		if (rs.reader.nesting == 0)
		{
			delimiter = RStepDelimiter.KommaParen;
		}
		if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
		{
			this.subsequentAppliedLoads = new ListOf_IfcStructuralLoad_2_n();
			bool lastAttrib = false; 
			while (lastAttrib == false)
			{
				IfcId attrib;
				// The loop runs until ReadIfcId sets lastAttrib. Each item is therefore read with
				// KommaParen so it accepts either a comma or the list's closing parenthesis.
				if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out attrib, ref lastAttrib))
				{
					this.subsequentAppliedLoads.Add(attrib);
				}
			}
			// After the list, the outer delimiter is consumed: a comma, or at top level the
			// record's closing parenthesis.
			rs.reader.ReadListEnd(delimiter);
		}
	}

	public override void TransferData(IfcTransfer ts)
	{
		if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString())){ return; }
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		if (ts.nesting == 0)
		{
			this.TransferAttached(ts);
			ts.EntityEnd();
		}
	}

} // class IfcStructuralPlanarActionVarying
} // namespace DalneTra.Ifc2x3
