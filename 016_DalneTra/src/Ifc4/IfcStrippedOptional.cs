/*
 * Boolean-based value tagged IFCSTRIPPEDOPTIONAL; the constructor string goes to IfcBooleanType.
 */
namespace DalneTra.Ifc4
{
	public class IfcStrippedOptional : IfcBooleanType
	{
		public override string TypeString() { return "IFCSTRIPPEDOPTIONAL"; }

		#region Constructors

		public IfcStrippedOptional(string s) : base(s) { }

		#endregion
	}
}
