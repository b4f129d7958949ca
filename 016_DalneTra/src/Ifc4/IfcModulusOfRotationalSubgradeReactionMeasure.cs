/*
 * Real-based value whose TypeString is IFCMODULUSOFROTATIONALSUBGRADEREACTIONMEASURE; construction
 * hands the string unchanged to IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcModulusOfRotationalSubgradeReactionMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCMODULUSOFROTATIONALSUBGRADEREACTIONMEASURE"; }

		#region Constructors

		public IfcModulusOfRotationalSubgradeReactionMeasure(string s) : base(s) { }

		#endregion
	}
}
