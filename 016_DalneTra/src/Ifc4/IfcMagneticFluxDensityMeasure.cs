/*
 * Real-based value whose TypeString is IFCMAGNETICFLUXDENSITYMEASURE; the string goes to
 * IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcMagneticFluxDensityMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCMAGNETICFLUXDENSITYMEASURE"; }

		#region Constructors

		public IfcMagneticFluxDensityMeasure(string s) : base(s) { }

		#endregion
	}
}
