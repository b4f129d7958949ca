/*
 * Adds no attributes: DoDebug raises nesting so that the base's ellipsis is suppressed and then
 * closes the record itself, while ReadStep passes straight to the base, whose last attribute ends
 * the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	[IfcPersistentClass(typeof(IfcShapeRepresentation), "DalneTra.Ifc2x3.IfcShapeRepresentation")]
	public class IfcShapeRepresentation : IfcShapeModel 
	{
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		public override string TypeString() { return "IFCSHAPEREPRESENTATION"; }
		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		} // ReadStep()
	} // IfcShapeRepresentation
} // Ifc2x3
