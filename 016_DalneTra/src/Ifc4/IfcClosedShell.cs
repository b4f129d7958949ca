/*
 * Closed shell with no attributes of its own; reading and debug output defer to the connected face
 * set.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcClosedShell : IfcConnectedFaceSet
	{
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCCLOSEDSHELL"; }

		public override void ReadStep(IfcReadStruct rs)
		{
			// Nesting is not changed here, so the base's last attribute keeps the closing
			// delimiter.
			base.ReadStep(rs);
		}
	} // class IfcClosedShell
} // namespace DalneTra.Ifc4
