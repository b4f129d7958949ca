/*
 * Integer-based value tagged IFCINTEGER; the string goes to IfcIntType.
 */
namespace DalneTra.Ifc4
{
	public class IfcInteger : IfcIntType
	{
		public override string TypeString() { return "IFCINTEGER"; }

		#region Constructors

		public IfcInteger(string s) : base(s) { }

		#endregion
	}
}
