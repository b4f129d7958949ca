/*
 * Real-based value whose TypeString is IFCELECTRICCURRENTMEASURE; the string goes to IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcElectricCurrentMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCELECTRICCURRENTMEASURE"; }

		#region Constructors

		public IfcElectricCurrentMeasure(string s) : base(s) { }

		#endregion
	}
}
