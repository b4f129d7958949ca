/*
 * IfcRealType subclass reporting IFCLINEARSTIFFNESSMEASURE, built by forwarding a string to the
 * base.
 */
namespace DalneTra.Ifc4
{
	public class IfcLinearStiffnessMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCLINEARSTIFFNESSMEASURE"; }

		#region Constructors

		public IfcLinearStiffnessMeasure(string s) : base(s) { }

		#endregion
	}
}
