/*
 * IfcRealType subclass reporting IFCISOTHERMALMOISTURECAPACITYMEASURE, built by forwarding its
 * constructor string to the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcIsothermalMoistureCapacityMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCISOTHERMALMOISTURECAPACITYMEASURE"; }

		#region Constructors

		public IfcIsothermalMoistureCapacityMeasure(string s) : base(s) { }

		#endregion
	}
}
