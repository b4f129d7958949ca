/*
 * Length subtype tagged IFCNONNEGATIVELENGTHMEASURE; its string passes through IfcLengthMeasure to
 * IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcNonNegativeLengthMeasure : IfcLengthMeasure
	{
		public override string TypeString() { return "IFCNONNEGATIVELENGTHMEASURE"; }

		#region Constructors

		public IfcNonNegativeLengthMeasure(string s) : base(s) { }

		#endregion
	}
}
