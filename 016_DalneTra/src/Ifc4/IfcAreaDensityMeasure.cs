/*
 * IfcRealType subclass tagged IFCAREADENSITYMEASURE, forwarding its constructor string to the
 * base.
 */
namespace DalneTra.Ifc4
{
	public class IfcAreaDensityMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCAREADENSITYMEASURE"; }

		#region Constructors

		public IfcAreaDensityMeasure(string s) : base(s) { }

		#endregion
	}
}
