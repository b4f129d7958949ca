/*
 * Real-based value whose TypeString is IFCLINEARMOMENTMEASURE; the string goes to IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcLinearMomentMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCLINEARMOMENTMEASURE"; }

		#region Constructors

		public IfcLinearMomentMeasure(string s) : base(s) { }

		#endregion
	}
}
