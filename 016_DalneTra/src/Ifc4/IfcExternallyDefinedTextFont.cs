/*
 * Adds no attributes to IfcExternalReference. ReadStep calls the base at the same nesting level,
 * so Name is read as the record's closing attribute at nesting 0.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using Enums = DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
public class IfcExternallyDefinedTextFont : IfcExternalReference
{
// --- DEBUG ---

	public override void DoDebug(
		ref DebugStruct ds)
	{
	// this

		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

// --- TYPE ---

	public override string TypeString()
		{ return "IFCEXTERNALLYDEFINEDTEXTFONT"; }

// --- STEP FORMAT ---

	public override void ReadStep(IfcReadStruct rs)
	{
	// ENTITY IfcExternallyDefinedTextFont

		base.ReadStep(rs);
	}
}
}
