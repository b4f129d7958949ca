/*
 * IfcRealType subclass tagged IFCENERGYMEASURE, forwarding its constructor string to the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcEnergyMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCENERGYMEASURE"; }

		#region Constructors

		public IfcEnergyMeasure(string s) : base(s) { }

		#endregion
	}
}
