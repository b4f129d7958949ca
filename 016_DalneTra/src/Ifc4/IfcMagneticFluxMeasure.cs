/*
 * IfcRealType subclass reporting IFCMAGNETICFLUXMEASURE, built by forwarding a string to the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcMagneticFluxMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCMAGNETICFLUXMEASURE"; }

		#region Constructors

		public IfcMagneticFluxMeasure(string s) : base(s) { }

		#endregion
	}
}
