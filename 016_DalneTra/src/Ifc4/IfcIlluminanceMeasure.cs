/*
 * IfcRealType subclass tagged IFCILLUMINANCEMEASURE, forwarding its constructor string to the
 * base.
 */
namespace DalneTra.Ifc4
{
	public class IfcIlluminanceMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCILLUMINANCEMEASURE"; }

		#region Constructors

		public IfcIlluminanceMeasure(string s) : base(s) { }

		#endregion
	}
}
