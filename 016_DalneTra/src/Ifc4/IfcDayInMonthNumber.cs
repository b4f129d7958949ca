/*
 * Integer-based value tagged IFCDAYINMONTHNUMBER; the constructor string goes to IfcIntType.
 */
namespace DalneTra.Ifc4
{
	public class IfcDayInMonthNumber : IfcIntType
	{
		public override string TypeString() { return "IFCDAYINMONTHNUMBER"; }

		#region Constructors

		public IfcDayInMonthNumber(string s) : base(s) { }

		#endregion
	}
}
