/*
 * Real-based value whose TypeString is IFCHEATFLUXDENSITYMEASURE; the string goes to IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcHeatFluxDensityMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCHEATFLUXDENSITYMEASURE"; }

		#region Constructors

		public IfcHeatFluxDensityMeasure(string s) : base(s) { }

		#endregion
	}
}
