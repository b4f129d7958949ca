/*
 * Adds no attributes to IfcProperty; its only change is a guard in TransferData.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcSimpleProperty : IfcProperty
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
			return "IFCSIMPLEPROPERTY";
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}

		/// <summary>
		/// Passes the call to the base only while ts.nestingProperty is non-zero; at zero this
		/// entity sends nothing.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{
			// Do not transfer unless in Property
			if (ts.nestingProperty == 0) return;
			base.TransferData(ts);
		}

	}
}
