/*
 * IfcRealType subclass reporting IFCLUMINOUSFLUXMEASURE, built by forwarding a string to the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcLuminousFluxMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCLUMINOUSFLUXMEASURE"; }

		#region Constructors

		public IfcLuminousFluxMeasure(string s) : base(s) { }

		#endregion
	}
}
