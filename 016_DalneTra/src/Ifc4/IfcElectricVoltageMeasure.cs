/*
 * Real-based value tagged IFCELECTRICVOLTAGEMEASURE; construction passes the string to
 * IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcElectricVoltageMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCELECTRICVOLTAGEMEASURE"; }

		#region Constructors

		public IfcElectricVoltageMeasure(string s) : base(s) { }

		#endregion
	}
}
