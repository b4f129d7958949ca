/*
 * IfcIntType subclass tagged IFCDIMENSIONCOUNT, forwarding its constructor string to the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcDimensionCount : IfcIntType
	{
		public override string TypeString() { return "IFCDIMENSIONCOUNT"; }

		#region Constructors

		public IfcDimensionCount(string s) : base(s) { }

		#endregion
	}
}
