/*
 * IfcRealType subclass reporting IFCELECTRICRESISTANCEMEASURE, forwarding its constructor string
 * to the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcElectricResistanceMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCELECTRICRESISTANCEMEASURE"; }

		#region Constructors

		public IfcElectricResistanceMeasure(string s) : base(s) { }

		#endregion
	}
}
