/*
 * Adds no attributes: ReadStep passes straight to the base so that the base's final attribute
 * closes the record, and DoDebug prints an ellipsis rather than a closing parenthesis when it is
 * the outermost call.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	[IfcPersistentClass(typeof(IfcSolidModel), "DalneTra.Ifc2x3.IfcSolidModel")]
	public class IfcSolidModel : IfcGeometricRepresentationItem 
	{
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}
		public override string TypeString() { return "IFCSOLIDMODEL"; }
		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		} // ReadStep()
	} // IfcSolidModel
} // Ifc2x3
