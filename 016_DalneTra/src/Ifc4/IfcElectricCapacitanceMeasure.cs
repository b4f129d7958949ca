/*
 * IfcRealType subclass reporting IFCELECTRICCAPACITANCEMEASURE, built from a string passed to the
 * base.
 */
namespace DalneTra.Ifc4
{
	public class IfcElectricCapacitanceMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCELECTRICCAPACITANCEMEASURE"; }

		#region Constructors

		public IfcElectricCapacitanceMeasure(string s) : base(s) { }

		#endregion
	}
}
