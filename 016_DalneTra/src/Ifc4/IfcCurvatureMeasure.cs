/*
 * Real-based value tagged IFCCURVATUREMEASURE, forwarding its constructor string to IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcCurvatureMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCCURVATUREMEASURE"; }

		#region Constructors

		public IfcCurvatureMeasure(string s) : base(s) { }

		#endregion
	}
}
