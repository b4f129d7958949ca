/*
 * Adds no attributes to the structural load. ReadStep calls the base without raising nesting, so
 * when this type is read directly the base's Name read ends the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcStructuralLoadStatic : IfcStructuralLoad
{
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		if (ds.nesting == 0)
		{
			System.Console.WriteLine(" ... ");
		}
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALLOADSTATIC";
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		base.ReadStep(rs);
	}

} // class IfcStructuralLoadStatic
} // namespace DalneTra.Ifc2x3
