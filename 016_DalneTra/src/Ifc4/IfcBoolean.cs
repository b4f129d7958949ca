/*
 * Boolean-based value tagged IFCBOOLEAN; the string argument goes to IfcBooleanType.
 */
namespace DalneTra.Ifc4
{
	public class IfcBoolean : IfcBooleanType
	{
		public override string TypeString() { return "IFCBOOLEAN"; }

		#region Constructors

		public IfcBoolean(string s) : base(s) { }

		#endregion
	}
}
