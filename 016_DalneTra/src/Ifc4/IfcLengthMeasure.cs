/*
 * Real-based value tagged IFCLENGTHMEASURE; IfcNonNegativeLengthMeasure extends this class.
 */
namespace DalneTra.Ifc4
{
	public class IfcLengthMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCLENGTHMEASURE"; }

		#region Constructors

		public IfcLengthMeasure(string s) : base(s) { }

		#endregion
	}
}
