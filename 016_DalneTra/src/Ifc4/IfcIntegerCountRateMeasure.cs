/*
 * IfcIntType subclass reporting IFCINTEGERCOUNTRATEMEASURE, so this rate is integer-based rather
 * than real-based.
 */
namespace DalneTra.Ifc4
{
	public class IfcIntegerCountRateMeasure : IfcIntType
	{
		public override string TypeString() { return "IFCINTEGERCOUNTRATEMEASURE"; }

		#region Constructors

		public IfcIntegerCountRateMeasure(string s) : base(s) { }

		#endregion
	}
}
