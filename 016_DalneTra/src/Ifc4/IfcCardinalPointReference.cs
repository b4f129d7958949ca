/*
 * Integer-based value whose TypeString is IFCCARDINALPOINTREFERENCE; the constructor string goes
 * to IfcIntType.
 */
namespace DalneTra.Ifc4
{
	public class IfcCardinalPointReference : IfcIntType
	{
		public override string TypeString() { return "IFCCARDINALPOINTREFERENCE"; }

		#region Constructors

		public IfcCardinalPointReference(string s) : base(s) { }

		#endregion
	}
}
