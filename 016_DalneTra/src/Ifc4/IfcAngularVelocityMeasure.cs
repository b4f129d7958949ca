/*
 * Real-based value whose TypeString is IFCANGULARVELOCITYMEASURE; construction just forwards the
 * string to IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcAngularVelocityMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCANGULARVELOCITYMEASURE"; }

		#region Constructors

		public IfcAngularVelocityMeasure(string s) : base(s) { }

		#endregion
	}
}
