using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public partial class IfcRelationship : IfcRoot
	{
		/// <summary>
		/// An abstract level. It only forwards to the base class and ends the line with " ... "
		/// when printed on its own.
		/// </summary>
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;	// General increment for all derived entities
			base.DoDebug(ref ds);
			ds.nesting--;	// restore

			if (ds.nesting == 0)
				System.Console.WriteLine(" ... ");    // Pointer terminated and line feed.
		}
		public override string TypeString()
		{
			return "IFCRELATIONSHIP";
		}

		/// <summary>
		/// The nesting is not raised here, so the base read sees the same nesting level as this
		/// class.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);
		}
	}
}
