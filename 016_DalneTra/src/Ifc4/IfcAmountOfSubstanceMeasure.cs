/*
 * IfcRealType subclass reporting IFCAMOUNTOFSUBSTANCEMEASURE from TypeString, built from a string
 * passed to its base.
 */
namespace DalneTra.Ifc4
{
	public class IfcAmountOfSubstanceMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCAMOUNTOFSUBSTANCEMEASURE"; }

		#region Constructors

		public IfcAmountOfSubstanceMeasure(string s) : base(s) { }

		#endregion
	}
}
