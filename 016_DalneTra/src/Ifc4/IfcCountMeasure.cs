/*
 * IfcNumberType subclass tagged IFCCOUNTMEASURE; its constructor string goes to that base.
 */
namespace DalneTra.Ifc4
{
	public class IfcCountMeasure : IfcNumberType
	{
		public override string TypeString() { return "IFCCOUNTMEASURE"; }

		#region Constructors

		public IfcCountMeasure(string s) : base(s) { }

		#endregion
	}
}
