/*
 * Adds no attributes of its own, so reading and debug output pass straight to the
 * IfcExternalReference base.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
namespace DalneTra.Ifc2x3
{
  public class IfcDocumentReference : IfcExternalReference
  {
	public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		if (ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}
    public override string TypeString() { return "IFCDOCUMENTREFERENCE"; }
		/// <summary>
		/// Nesting is not raised, since no attributes follow the base's.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
        }
  }
}
