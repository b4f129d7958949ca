/*
 * Holds a structural analysis record: a model-type enum, an optional orientation placement
 * reference, optional sets of load-group and result-group references, and an optional shared
 * placement. ReadStep fills these in order after the base system attributes, and the Get methods
 * resolve the single references through the entity database. DoDebug prints all five. TransferData
 * writes only the enum, and it opens and closes the entity when it is the outermost type.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using static DalneTra.Core.IfcReadStruct;
using static DalneTra.Core.IfcTransfer;

namespace DalneTra.Ifc4
{
public class IfcStructuralAnalysisModel : IfcSystem {

	IfcAnalysisModelTypeEnum predefinedType;
	IfcId orientationOf2DPlane;
	SetOf_IfcStructuralLoadGroup_1_n loadedBy;
	SetOf_IfcStructuralResultGroup_1_n hasResults;
	IfcId sharedPlacement;

	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
		DebugIfcId(orientationOf2DPlane, ref ds.firstAttrib);
		
		// isFirst tracks separators inside a list and is reset for each list, while ds.firstAttrib
		// tracks separators between attributes.
		bool isFirst = true;
		if (DebugListOpen(this.LoadedBy, ref ds.firstAttrib))
		{
			foreach(var ti in this.LoadedBy)
				DebugIfcId(ti, ref isFirst);
			Console.Write(")");
		}
		
		isFirst = true;
		if (DebugListOpen(this.HasResults, ref ds.firstAttrib))
		{
			foreach(var ti in this.HasResults)
				DebugIfcId(ti, ref isFirst);
			Console.Write(")");
		}

		DebugIfcId(sharedPlacement, ref ds.firstAttrib);
	
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALANALYSISMODEL";
	}

	public IfcAnalysisModelTypeEnum PredefinedType
	{
		get {
			return this.predefinedType;
		}
	}
	public IfcId OrientationOf2DPlane
	{
		get {
			return this.orientationOf2DPlane;
		}
	}
	/// <summary>
	/// Yields null both for a missing reference and for an entity of another type.
	/// </summary>
	public IfcAxis2Placement3D GetOrientationOf2DPlane() {
		if (orientationOf2DPlane == null)
			return null;
		
		return this.ifcDB.GetEntity(orientationOf2DPlane.DbId) as IfcAxis2Placement3D;
	}

	public SetOf_IfcStructuralLoadGroup_1_n LoadedBy
	{
		get {
			return this.loadedBy;
		}
	}
	public SetOf_IfcStructuralResultGroup_1_n HasResults
	{
		get {
			return this.hasResults;
		}
	}
	public IfcId SharedPlacement
	{
		get {
			return this.sharedPlacement;
		}
	}
	public IfcObjectPlacement GetSharedPlacement() {
		if (sharedPlacement == null)
			return null;
		
		return this.ifcDB.GetEntity(sharedPlacement.DbId) as IfcObjectPlacement;
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		
		RStepDelimiter dl = RStepDelimiter.Komma;

		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, dl, out var sbuf))
			Enum.TryParse(sbuf, out predefinedType);
		
		ReadNextIfcId(rs, RStepOccurrence.Optional, dl, ref orientationOf2DPlane);
		
		// An absent optional list leaves loadedBy unchanged. A present list replaces it with a new
		// set, so items from an earlier read are not kept.
		if (rs.reader.ReadListBegin(RStepOccurrence.Optional, dl))
		{
			loadedBy = new SetOf_IfcStructuralLoadGroup_1_n();
			bool isListEnd = false;
			while (!isListEnd)
			{
				// An item is added only when ReadIfcId returns true. The loop runs until ReadIfcId
				// sets isListEnd, and ReadListEnd is then given dl, the delimiter expected after
				// the whole list.
				if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var itemId, ref isListEnd))
					loadedBy.Add(itemId);				
			}
			rs.reader.ReadListEnd(dl);
		}
		
		if (rs.reader.ReadListBegin(RStepOccurrence.Optional, dl))
		{
			hasResults = new SetOf_IfcStructuralResultGroup_1_n();
			bool isListEnd = false;
			while (!isListEnd)
			{
				if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var itemId, ref isListEnd))
					hasResults.Add(itemId);				
			}
			rs.reader.ReadListEnd(dl);
		}
		
		// sharedPlacement is the last attribute and the only one that can end the record, so the
		// delimiter switches to KommaParen just before it when this type is outermost.
		if (rs.reader.nesting == 0)
			dl = RStepDelimiter.KommaParen;
		
		ReadNextIfcId(rs, RStepOccurrence.Optional, dl, ref sharedPlacement);
		
	}

	public override void TransferData(IfcTransfer ts)
	{
		if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
			return;
		
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
	
		if ((!ts.IgnoreEnumsNotSet() || (predefinedType != 0)))
			ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
	
}
}
