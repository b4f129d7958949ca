/*
 * IfcRealType subclass reporting IFCCONTEXTDEPENDENTMEASURE, built by forwarding a string to the
 * base.
 */
namespace DalneTra.Ifc4
{
	public class IfcContextDependentMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCCONTEXTDEPENDENTMEASURE"; }

		#region Constructors

		public IfcContextDependentMeasure(string s) : base(s) { }

		#endregion
	}
}
