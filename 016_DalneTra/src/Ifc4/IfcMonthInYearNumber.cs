/*
 * Integer-based value tagged IFCMONTHINYEARNUMBER; the constructor string goes to IfcIntType.
 */
namespace DalneTra.Ifc4
{
	public class IfcMonthInYearNumber : IfcIntType
	{
		public override string TypeString() { return "IFCMONTHINYEARNUMBER"; }

		#region Constructors

		public IfcMonthInYearNumber(string s) : base(s) { }

		#endregion
	}
}
