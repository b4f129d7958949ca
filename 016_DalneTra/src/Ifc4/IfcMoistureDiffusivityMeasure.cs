/*
 * Real-based value tagged IFCMOISTUREDIFFUSIVITYMEASURE, forwarding its constructor string to
 * IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcMoistureDiffusivityMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCMOISTUREDIFFUSIVITYMEASURE"; }

		#region Constructors

		public IfcMoistureDiffusivityMeasure(string s) : base(s) { }

		#endregion
	}
}
