/*
 * Real-based value whose TypeString is IFCDOSEEQUIVALENTMEASURE; the string goes to IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcDoseEquivalentMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCDOSEEQUIVALENTMEASURE"; }

		#region Constructors

		public IfcDoseEquivalentMeasure(string s) : base(s) { }

		#endregion
	}
}
