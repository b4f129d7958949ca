/*
 * Real-based value whose TypeString is IFCMOMENTOFINERTIAMEASURE; the string goes to IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcMomentOfInertiaMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCMOMENTOFINERTIAMEASURE"; }

		#region Constructors

		public IfcMomentOfInertiaMeasure(string s) : base(s) { }

		#endregion
	}
}
