/*
 * Real-based value tagged IFCMASSMEASURE; its string goes to IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcMassMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCMASSMEASURE"; }

		#region Constructors

		public IfcMassMeasure(string s) : base(s) { }

		#endregion
	}
}
