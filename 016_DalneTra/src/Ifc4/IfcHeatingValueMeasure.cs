/*
 * IfcRealType subclass reporting IFCHEATINGVALUEMEASURE, built by forwarding a string to the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcHeatingValueMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCHEATINGVALUEMEASURE"; }

		#region Constructors

		public IfcHeatingValueMeasure(string s) : base(s) { }

		#endregion
	}
}
