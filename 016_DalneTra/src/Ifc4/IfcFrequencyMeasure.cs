/*
 * IfcRealType subclass tagged IFCFREQUENCYMEASURE, forwarding its constructor string to the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcFrequencyMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCFREQUENCYMEASURE"; }

		#region Constructors

		public IfcFrequencyMeasure(string s) : base(s) { }

		#endregion
	}
}
