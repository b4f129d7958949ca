/*
 * Real-based value tagged IFCMASSDENSITYMEASURE, forwarding its constructor string to IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcMassDensityMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCMASSDENSITYMEASURE"; }

		#region Constructors

		public IfcMassDensityMeasure(string s) : base(s) { }

		#endregion
	}
}
