/*
 * Civil element with no attributes of its own. Every method defers to IfcElement, and only the
 * outermost call prints the closing parenthesis or wraps the transfer.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcCivilElement : IfcElement
	{
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCCIVILELEMENT"; }

		public override void ReadStep(IfcReadStruct rs)
		{
			// Nesting is left unchanged here, so the base, which reads the final attributes, picks
			// the closing delimiter itself.
			base.ReadStep(rs);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	} // class IfcCivilElement
} // namespace DalneTra.Ifc4
