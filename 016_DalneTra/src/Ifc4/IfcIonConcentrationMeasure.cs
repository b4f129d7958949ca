/*
 * Real-based value whose TypeString is IFCIONCONCENTRATIONMEASURE; the string goes to IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcIonConcentrationMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCIONCONCENTRATIONMEASURE"; }

		#region Constructors

		public IfcIonConcentrationMeasure(string s) : base(s) { }

		#endregion
	}
}
