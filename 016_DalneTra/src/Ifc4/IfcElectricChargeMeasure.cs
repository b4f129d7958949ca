/*
 * Real-based value tagged IFCELECTRICCHARGEMEASURE; construction forwards the string to
 * IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcElectricChargeMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCELECTRICCHARGEMEASURE"; }

		#region Constructors

		public IfcElectricChargeMeasure(string s) : base(s) { }

		#endregion
	}
}
