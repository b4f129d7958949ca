/*
 * Adds no attributes to IfcShapeModel. ReadStep delegates, and DoDebug raises nesting so the
 * parent prints no " ... ", then closes the line with ')' when outermost.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcShapeRepresentation : IfcShapeModel
	{
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCSHAPEREPRESENTATION";
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}

	}
}
