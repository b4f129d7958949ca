/*
 * IfcRealType subclass tagged IFCMONETARYMEASURE, forwarding its constructor string to the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcMonetaryMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCMONETARYMEASURE"; }

		#region Constructors

		public IfcMonetaryMeasure(string s) : base(s) { }

		#endregion
	}
}
