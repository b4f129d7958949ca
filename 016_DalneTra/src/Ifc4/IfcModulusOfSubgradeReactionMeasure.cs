/*
 * IfcRealType subclass tagged IFCMODULUSOFSUBGRADEREACTIONMEASURE, forwarding its constructor
 * string to the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcModulusOfSubgradeReactionMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCMODULUSOFSUBGRADEREACTIONMEASURE"; }

		#region Constructors

		public IfcModulusOfSubgradeReactionMeasure(string s) : base(s) { }

		#endregion
	}
}
