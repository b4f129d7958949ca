/*
 * IfcRealType subclass tagged IFCMASSFLOWRATEMEASURE, handing its constructor string to the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcMassFlowRateMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCMASSFLOWRATEMEASURE"; }

		#region Constructors

		public IfcMassFlowRateMeasure(string s) : base(s) { }

		#endregion
	}
}
