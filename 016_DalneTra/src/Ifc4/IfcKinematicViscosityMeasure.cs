/*
 * Real-based value tagged IFCKINEMATICVISCOSITYMEASURE, forwarding its constructor string to
 * IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcKinematicViscosityMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCKINEMATICVISCOSITYMEASURE"; }

		#region Constructors

		public IfcKinematicViscosityMeasure(string s) : base(s) { }

		#endregion
	}
}
