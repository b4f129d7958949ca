/*
 * IfcRealType subclass reporting IFCMODULUSOFLINEARSUBGRADEREACTIONMEASURE, built by passing its
 * constructor string to the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcModulusOfLinearSubgradeReactionMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCMODULUSOFLINEARSUBGRADEREACTIONMEASURE"; }

		#region Constructors

		public IfcModulusOfLinearSubgradeReactionMeasure(string s) : base(s) { }

		#endregion
	}
}
