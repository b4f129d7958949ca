/*
 * Real-based value tagged IFCDYNAMICVISCOSITYMEASURE, forwarding its constructor string to
 * IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcDynamicViscosityMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCDYNAMICVISCOSITYMEASURE"; }

		#region Constructors

		public IfcDynamicViscosityMeasure(string s) : base(s) { }

		#endregion
	}
}
