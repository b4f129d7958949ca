using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public partial class IfcRepresentationItem : IfcEntity
	{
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
			return "IFCREPRESENTATIONITEM";
		}

		/// <summary>
		/// Reads nothing. Subclasses own all of the attributes of the record.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{

		}
	}
}
