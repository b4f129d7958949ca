/*
 * Real-based value whose TypeString is IFCLUMINOUSINTENSITYDISTRIBUTIONMEASURE; construction
 * forwards the string unchanged to IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcLuminousIntensityDistributionMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCLUMINOUSINTENSITYDISTRIBUTIONMEASURE"; }

		#region Constructors

		public IfcLuminousIntensityDistributionMeasure(string s) : base(s) { }

		#endregion
	}
}
