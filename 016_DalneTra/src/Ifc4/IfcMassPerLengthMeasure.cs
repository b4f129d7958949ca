/*
 * IfcRealType subclass reporting IFCMASSPERLENGTHMEASURE, built by forwarding a string to the
 * base.
 */
namespace DalneTra.Ifc4
{
	public class IfcMassPerLengthMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCMASSPERLENGTHMEASURE"; }

		#region Constructors

		public IfcMassPerLengthMeasure(string s) : base(s) { }

		#endregion
	}
}
