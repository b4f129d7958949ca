/*
 * Adds no attributes: ReadStep delegates to the base with nesting unchanged, so the base's last
 * attribute closes the record, and DoDebug prints an ellipsis instead of a closing parenthesis
 * when it is the outermost call.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	[IfcPersistentClass(typeof(IfcShapeModel), "DalneTra.Ifc2x3.IfcShapeModel")]
	public class IfcShapeModel : IfcRepresentation 
	{
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}
		public override string TypeString() { return "IFCSHAPEMODEL"; }
		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		} // ReadStep()
	} // IfcShapeModel
} // Ifc2x3
