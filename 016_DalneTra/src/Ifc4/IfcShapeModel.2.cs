/*
 * Adds no attributes to IfcRepresentation: ReadStep only delegates, and when outermost DoDebug
 * ends the base output with " ... " instead of a closing parenthesis.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcShapeModel : IfcRepresentation
	{
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}

		public override string TypeString()
		{
			return "IFCSHAPEMODEL";
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}

	}
}
