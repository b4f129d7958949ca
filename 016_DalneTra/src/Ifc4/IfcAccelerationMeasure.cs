/*
 * Subtype of IfcRealType tagged IFCACCELERATIONMEASURE, handing its constructor string to the base
 * as given.
 */
namespace DalneTra.Ifc4
{
	public class IfcAccelerationMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCACCELERATIONMEASURE"; }

		#region Constructors

		public IfcAccelerationMeasure(string s) : base(s) { }

		#endregion
	}
}
