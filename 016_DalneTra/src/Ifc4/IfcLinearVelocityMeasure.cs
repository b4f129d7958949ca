/*
 * Real-based value tagged IFCLINEARVELOCITYMEASURE, forwarding its constructor string to
 * IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcLinearVelocityMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCLINEARVELOCITYMEASURE"; }

		#region Constructors

		public IfcLinearVelocityMeasure(string s) : base(s) { }

		#endregion
	}
}
