/*
 * Subclass of IfcRatioMeasure tagged IFCNORMALISEDRATIOMEASURE, forwarding its constructor string
 * to that base.
 */
namespace DalneTra.Ifc4
{
	public class IfcNormalisedRatioMeasure : IfcRatioMeasure
	{
		public override string TypeString() { return "IFCNORMALISEDRATIOMEASURE"; }

		#region Constructors

		public IfcNormalisedRatioMeasure(string s) : base(s) { }

		#endregion
	}
}
