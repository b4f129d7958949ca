/*
 * IfcNumberType subclass tagged IFCNUMERICMEASURE; its constructor string goes to that base.
 */
namespace DalneTra.Ifc4
{
	public class IfcNumericMeasure : IfcNumberType
	{
		public override string TypeString() { return "IFCNUMERICMEASURE"; }

		#region Constructors

		public IfcNumericMeasure(string s) : base(s) { }

		#endregion
	}
}
