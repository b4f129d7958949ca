/*
 * IfcIntType subclass reporting IFCDAYINWEEKNUMBER, built by forwarding a string to the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcDayInWeekNumber : IfcIntType
	{
		public override string TypeString() { return "IFCDAYINWEEKNUMBER"; }

		#region Constructors

		public IfcDayInWeekNumber(string s) : base(s) { }

		#endregion
	}
}
