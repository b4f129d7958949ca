/*
 * Real-based value tagged IFCAREAMEASURE; its string argument is passed to IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcAreaMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCAREAMEASURE"; }

		#region Constructors

		public IfcAreaMeasure(string s) : base(s) { }

		#endregion
	}
}
