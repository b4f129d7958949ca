/*
 * IfcRealType subclass tagged IFCELECTRICCONDUCTANCEMEASURE, handing its constructor string to the
 * base.
 */
namespace DalneTra.Ifc4
{
	public class IfcElectricConductanceMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCELECTRICCONDUCTANCEMEASURE"; }

		#region Constructors

		public IfcElectricConductanceMeasure(string s) : base(s) { }

		#endregion
	}
}
