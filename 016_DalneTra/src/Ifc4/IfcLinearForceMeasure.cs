/*
 * IfcRealType subclass tagged IFCLINEARFORCEMEASURE, forwarding its constructor string to the
 * base.
 */
namespace DalneTra.Ifc4
{
	public class IfcLinearForceMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCLINEARFORCEMEASURE"; }

		#region Constructors

		public IfcLinearForceMeasure(string s) : base(s) { }

		#endregion
	}
}
