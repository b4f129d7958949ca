/*
 * Adds an optional list of self-weight coefficients, each an IfcRatioMeasure, to the load group
 * attributes. ReadStep fills the list after the base part, DoDebug prints it in parentheses, and
 * TransferData writes each coefficient inside the entity it opens when it is outermost.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using static DalneTra.Core.IfcReadStruct;
using static DalneTra.Core.IfcTransfer;
using static DalneTra.Core.IfcType;

namespace DalneTra.Ifc4
{
public class IfcStructuralLoadCase : IfcStructuralLoadGroup {

	ListOf_IfcRatioMeasure_3_3 selfWeightCoefficients;

	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		bool isFirst = true;
		if (DebugListOpen(this.SelfWeightCoefficients, ref ds.firstAttrib))
		{
			foreach(var ti in this.SelfWeightCoefficients)
				DebugType(ti, ref isFirst);
			Console.Write(")");
		}
	
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALLOADCASE";
	}

	public ListOf_IfcRatioMeasure_3_3 SelfWeightCoefficients
	{
		get {
			return this.selfWeightCoefficients;
		}
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		
		RStepDelimiter dl = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			dl = RStepDelimiter.KommaParen;
		
		// An absent list leaves selfWeightCoefficients unchanged. A present list is rebuilt from
		// scratch, so earlier items are not kept. The list is the record's last attribute.
		if (rs.reader.ReadListBegin(RStepOccurrence.Optional, dl))
		{
			selfWeightCoefficients = new ListOf_IfcRatioMeasure_3_3();
			bool isListEnd = false;
			while (!isListEnd)
			{
				// Each item is added only when ReadAttrib returns true; ReadAttrib sets isListEnd,
				// which stops the loop.
				if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var s, ref isListEnd))
					selfWeightCoefficients.Add(new IfcRatioMeasure(s));				
			}
			rs.reader.ReadListEnd(dl);
		}
	}

	public override void TransferData(IfcTransfer ts)
	{
		if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
			return;
		
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
	
		// Each coefficient is written under the same SelfWeightCoefficients name. Only the
		// outermost call writes attached data and ends the entity.
		if (selfWeightCoefficients != null)
			foreach (var coefficient in SelfWeightCoefficients)
				TypeTransferData(ts, coefficient, "SelfWeightCoefficients");
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
	
}
}
