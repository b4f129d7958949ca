/*
 * Real-based value tagged IFCINDUCTANCEMEASURE; its string argument is passed to IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcInductanceMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCINDUCTANCEMEASURE"; }

		#region Constructors

		public IfcInductanceMeasure(string s) : base(s) { }

		#endregion
	}
}
