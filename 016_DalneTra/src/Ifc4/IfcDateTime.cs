/*
 * IfcStringType subclass tagged IFCDATETIME, passing its text to the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcDateTime : IfcStringType
	{
		public override string TypeString() { return "IFCDATETIME"; }

		#region Constructors

		public IfcDateTime(string s) : base(s) { }

		#endregion
	}
}
