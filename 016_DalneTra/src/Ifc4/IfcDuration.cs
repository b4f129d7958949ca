/*
 * IfcStringType subclass tagged IFCDURATION, passing its text to the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcDuration : IfcStringType
	{
		public override string TypeString() { return "IFCDURATION"; }

		#region Constructors

		public IfcDuration(string s) : base(s) { }

		#endregion
	}
}
