/*
 * Real-based value tagged IFCFORCEMEASURE; its string argument is passed to IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcForceMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCFORCEMEASURE"; }

		#region Constructors

		public IfcForceMeasure(string s) : base(s) { }

		#endregion
	}
}
