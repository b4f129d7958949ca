/*
 * IfcRealType subclass tagged IFCLUMINOUSINTENSITYMEASURE, forwarding its constructor string to
 * the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcLuminousIntensityMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCLUMINOUSINTENSITYMEASURE"; }

		#region Constructors

		public IfcLuminousIntensityMeasure(string s) : base(s) { }

		#endregion
	}
}
