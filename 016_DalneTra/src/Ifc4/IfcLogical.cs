/*
 * IfcLogicalType subclass tagged IFCLOGICAL, passing its string to that base.
 */
namespace DalneTra.Ifc4
{
	public class IfcLogical : IfcLogicalType
	{
		public override string TypeString() { return "IFCLOGICAL"; }

		#region Constructors

		public IfcLogical(string s) : base(s) { }

		#endregion
	}
}
