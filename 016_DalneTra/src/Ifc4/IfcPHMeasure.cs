/*
 * Real-based value tagged IFCPHMEASURE; the string goes to IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcPHMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCPHMEASURE"; }

		#region Constructors

		public IfcPHMeasure(string s) : base(s) { }

		#endregion
	}
}
